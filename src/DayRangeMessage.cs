/// <summary>
/// Save snapshot serialized by JsonUtility through its public fields. The garbage counts stay
/// strings, copied as-is from PlayerPrefs.
/// </summary>
public class DayRangeMessage
{
    //玩家姓名
    public string name;
    //玩家血量
    public int hp;
    //玩家饥饿
    public int hungry;
    //玩家口渴
    public int water;
    //玩家钱
    public int money;
    //玩家背包
    public string bagdata;
    //天数
    public int today;

    //食物垃圾(今日数量)
    public string lajixiang1;

    //可回收垃圾(今日数量)
    public string lajixiang2;

    //有害垃圾(今日数量)
    public string lajixiang3;

    //其他垃圾(今日数量)
    public string lajixiang4;

    //食物垃圾垃圾桶数量
    public string lajitong1;

    //可回收垃圾垃圾桶数量
    public string lajitong2;

    //有害
    public string lajitong3;

    //其他垃圾垃圾桶数量
    public string lajitong4;

    //厨余垃圾垃圾桶满
    public string lajitong5;

    //可回收垃圾垃圾桶满
    public string lajitong6;


}
