using System.Globalization;
using System.IO;
using System.Linq;
using DigitalRuby.PyroParticles;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class CityTests
{
    static int Pips(string bar) => Enumerable.Range(0, 10).Count(i => Shown("Canvas/" + bar + "/" + i + "/pip"));
    static Animator PlayerAnimator => At("Player").GetComponent<Animator>();

    [Fact]
    public void HungerAndWaterFallEveryFiveSecondsAndCostHpAtZero()
    {
        Continue(Slot("阿明", 100, 51, 1, 0));
        Do("wait 5");
        Assert.Equal(50, playgame._instance.hungry);
        Assert.True(Shown("Canvas/hungry50"));
        Assert.Contains("[ad] inner ad", log.ToString());
        Assert.Equal(0, playgame._instance.water);
        Assert.Equal(99, playgame._instance.hp);
        Assert.Equal("-1", Text("Canvas/hptext"));
        Assert.True(Shown("Canvas/hpimage"));
        Assert.Equal(10, Pips("hpnum"));
        Assert.Equal(0, Pips("waternum"));
        Assert.Equal("阿明", Text("Canvas/name"));
        Do("wait 1");
        Assert.False(Shown("Canvas/hpimage"));
    }

    [Fact]
    public void SurvivalRulesFullNoticePipsAndDeath()
    {
        Continue(Slot("阿明", 35, 99, 100, 0));
        Assert.Equal(4, Pips("hpnum"));
        Do("call playgame addhungry 5");
        Assert.Equal(100, playgame._instance.hungry);
        Assert.True(Shown("Canvas/hungry100"));
        Do("click Canvas/hungry100/close");
        Assert.False(Shown("Canvas/hungry100"));
        Do("call playgame addhp -34");
        Assert.Equal(1, PlayerPrefs.GetInt("hp"));
        Assert.Equal(1, Pips("hpnum"));
        Do("call playgame addhp -5");
        Assert.Equal(0, playgame._instance.hp);
        Assert.Equal(7, PlayerAnimator.GetInteger("state"));
        Do("wait 1.9");
        Assert.Equal("game", Engine.scene);
        Do("wait 0.2");
        Assert.Equal("GameOver", Engine.scene);
    }

    [Fact]
    public void AutosaveWritesTheSlotStringAndTheJsonSnapshot()
    {
        string json = Application.persistentDataPath + "/data1.Json";
        File.Delete(json);
        NewGame("小明");
        Do("call playgame addmoney 7", "wait 3");
        string[] fields = PlayerPrefs.GetString("data1").Split('/');
        Assert.Equal(17, fields.Length);
        Assert.Equal(new[] { "小明", "100", "100", "100", "7", "0", "20210309" }, fields.Take(7));
        var snapshot = JsonUtility.FromJson<DayRangeMessage>(File.ReadAllText(json));
        Assert.Equal("小明", snapshot.name);
        Assert.Equal(7, snapshot.money);
    }

    [Fact]
    public void JoystickTurnsWalksOrRunsAndTheButtonsJumpAndPunch()
    {
        NewGame();
        Do("drag Canvas/joystick/knob 300 200 300 200");
        Assert.Equal(90, At("Player").transform.eulerAngles.y, 1);
        Assert.Equal("30", Audio._instance.audiosource.clip.name);
        Assert.Equal(0, PlayerAnimator.GetInteger("state"));
        Do("drag Canvas/joystick/knob 200 500 200 500");
        Assert.Equal("31", Audio._instance.audiosource.clip.name);
        Assert.Equal(0, At("Player").transform.eulerAngles.y, 1);
        bag._instance.GetId(114, 21);
        Do("drag Canvas/joystick/knob 500 200 500 200");
        Assert.Equal("30", Audio._instance.audiosource.clip.name);

        Do("key space");
        Assert.Equal(3, PlayerAnimator.GetInteger("state"));
        Assert.True(At("Player").GetComponent<Rigidbody>().force.y > 0);
        Do("wait 1.3");
        Assert.Equal(0, PlayerAnimator.GetInteger("state"));
        Do("click Canvas/attack");
        Assert.Equal(4, PlayerAnimator.GetInteger("state"));
    }

    [Fact]
    public void CameraOrbitsThePlayerAndBoardsFaceAwayFromIt()
    {
        NewGame();
        var cam = At("Canvas/touch/3rdPersonCamera").transform;
        Vector3 before = cam.position;
        Do("click Canvas/touch", "mouse 100 0", "mouse 300 0");
        Assert.NotEqual(before.x, cam.position.x, 1);
        Assert.Equal(before.magnitude, cam.position.magnitude, 2);
        var board = At("city/oldman/board").transform;
        Vector3 toCamera = cam.position - board.position;
        Assert.True(board.forward.x * toCamera.x + board.forward.y * toCamera.y + board.forward.z * toCamera.z < 0);
    }

    static int[] Ids(laji bin) => bin.itemGridList.Select(c => c.id).ToArray();

    [Fact]
    public void SearchingABinGivesItemsHurtsOnMarksAndKeepsTheGrid()
    {
        NewGame();
        Do("enter city/lajixiang2");
        Assert.True(Shown("Canvas/attack1"));
        Do("click Canvas/attack1", "wait 0.3");
        var bin = At("Canvas/laji1(Clone)").GetComponent<laji>();
        for (int i = 0; i < 50 && Ids(bin).All(id => id == 0); i++)
        {
            Do("click Canvas/laji1(Clone)/refresh", "wait 0.3");
            bin = At("Canvas/laji1(Clone)").GetComponent<laji>();
        }
        var icons = bin.itemGridList.Select(c => c.transform.GetChild(0).GetComponent<Image>().sprite).ToArray();
        Assert.Equal(32, icons.Length);
        int mark = System.Array.FindIndex(icons, s => s?.name == "5");
        int item = System.Array.FindIndex(Ids(bin), id => id != 0);
        Assert.Equal(3, icons.Count(s => s?.name == "5"));

        Do("click Canvas/laji1(Clone)/grid/" + mark + "/cover");
        Assert.Equal(97, playgame._instance.hp);
        Assert.Equal("2", Text("Canvas/laji1(Clone)/counter"));
        int id = bin.itemGridList[item].id;
        Do("click Canvas/laji1(Clone)/grid/" + item + "/cover");
        Assert.Equal(id + ":1", PlayerPrefs.GetString("bagdata"));

        int[] ids = Ids(bin);
        Do("click Canvas/laji1(Clone)/close");
        Assert.Null(At("Canvas/laji1(Clone)"));
        Assert.Equal("0", PlayerPrefs.GetString("lajixiang1"));
        Do("click Canvas/attack1", "wait 0.3");
        bin = At("Canvas/laji1(Clone)").GetComponent<laji>();
        Assert.Equal(ids.Where(i => i != 5), Ids(bin).Where(i => i != 5));
        Assert.Equal("2", Text("Canvas/laji1(Clone)/counter"));
        Assert.False(Shown("Canvas/laji1(Clone)/grid/" + item + "/cover"));
        Assert.Equal("5", bin.itemGridList[mark].transform.GetChild(0).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SmallBinHasTwelveCellsAndOneMark()
    {
        NewGame();
        Do("enter city/lajitong4", "click Canvas/attack1", "wait 0.3");
        var bin = At("Canvas/laji2(Clone)").GetComponent<laji2>();
        Assert.Equal(12, bin.itemGridList.Count);
        Assert.Equal(1, bin.itemGridList.Count(c => c.transform.GetChild(0).GetComponent<Image>().sprite?.name == "5"));
        Assert.Equal("1", Text("Canvas/laji2(Clone)/counter"));
        Do("click Canvas/laji2(Clone)/close");
        Assert.Equal(3, PlayerPrefs.GetString("lajitong4").Split('|').Length);
        Assert.Equal("0", PlayerPrefs.GetString("lajitong3"));
        string saved = PlayerPrefs.GetString("lajitong4");
        Do("click Canvas/attack1", "wait 0.3", "click Canvas/laji2(Clone)/close");
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Equal(saved, PlayerPrefs.GetString("lajitong4"));
    }

    [Fact]
    public void TalkingGivesAResultAndAUsedPersonWaitsOrTakesAVideo()
    {
        NewGame();
        Do("enter city/youngwoman");
        Assert.True(Shown("Canvas/attack2"));
        Do("click Canvas/attack2");
        Assert.Equal("女青年: 怎么了？有什么可以帮你?", Text("Canvas/dialog/text"));
        Do("click Canvas/dialog/btn1");
        Assert.False(Shown("Canvas/dialog"));
        if (Shown("Canvas/qidao/money"))
        {
            int amount = int.Parse(Text("Canvas/qidao/money/amount"));
            Assert.InRange(amount, 3, 9);
            Do("click Canvas/qidao/money/take");
            Assert.Equal(amount, PlayerPrefs.GetInt("money"));
        }
        else if (Shown("Canvas/qidao/item"))
        {
            int id = At("Canvas/qidao").GetComponent<qidaopanel>().itemid;
            Assert.InRange(id, 101, 124);
            Do("click Canvas/qidao/item/take");
            Assert.Equal(id + ":1", PlayerPrefs.GetString("bagdata"));
        }
        else Assert.True(Shown("Canvas/qidao/none"));

        Do("click Canvas/attack2");
        Assert.Equal("看视频可再次交互!", Text("Canvas/dialog/btn1/Text"));
        Do("click Canvas/dialog/btn1");
        Assert.True(DiaLogManager._instance.youngwomanstate);
        Do("click Canvas/attack2", "click Canvas/dialog/btn2");
        Assert.False(DiaLogManager._instance.youngwomanstate);
        Do("wait 300");
        Assert.True(DiaLogManager._instance.youngwomanstate);

        Do("leave city/youngwoman", "enter city/gentleman");
        foreach (string btn in new[] { "btn1", "btn2" })
        {
            DiaLogManager._instance.gentlemanstate = true;
            Do("click Canvas/attack2", "click Canvas/dialog/" + btn);
            Assert.False(Shown("Canvas/dialog"));
        }
    }

    [Fact]
    public void RobbingTheRichManGivesMoneyABeatingOrNothingInTheirRanges()
    {
        NewGame();
        Do("enter city/tyrantman");
        for (int i = 0; i < 30; i++)
        {
            int hp = playgame._instance.hp = 100;
            DiaLogManager._instance.tyrantmanstate = true;
            Do("click Canvas/attack2", "click Canvas/dialog/btn2");
            if (Shown("Canvas/qidao/money")) Assert.InRange(int.Parse(Text("Canvas/qidao/money/amount")), 30, 49);
            else Assert.True(Shown("Canvas/qidao/none"));
            Assert.True(playgame._instance.hp == 100 || playgame._instance.hp >= 81 && playgame._instance.hp <= 90);
        }
    }

    [Fact]
    public void ResultPanelDoublesByVideoAndBegsAgain()
    {
        NewGame();
        Do("enter city/oldman", "click Canvas/attack2", "click Canvas/dialog/close");
        DiaLogManager._instance.showqidao(0, 7);
        Do("click Canvas/qidao/money/double");
        Assert.Equal(14, PlayerPrefs.GetInt("money"));
        DiaLogManager._instance.showqidao(1, 104);
        Do("click Canvas/qidao/item/double");
        Assert.Equal("104:2", PlayerPrefs.GetString("bagdata"));
        DiaLogManager._instance.showqidao(2, 0);
        Do("click Canvas/qidao/none/again");
        Assert.False(Shown("Canvas/qidao"));
        Assert.True(Shown("Canvas/dialog"));
        Assert.Equal("行行好吧！我已经几天没吃饭了。", Text("Canvas/dialog/btn1/Text"));
    }

    [Fact]
    public void TheThugTakesFiftyWhenThereIsMoney()
    {
        // The thug's tag leaves the buttons as they were: he is met from beside another person.
        Continue(Slot("阿明", 100, 100, 100, 60));
        Do("enter city/workman", "enter city/badman", "click Canvas/attack2", "click Canvas/dialog/btn1");
        Assert.Equal("-50", Text("Canvas/qidao/money/amount"));
        Do("click Canvas/qidao/money/take");
        Assert.Equal(10, PlayerPrefs.GetInt("money"));
        Do("click Canvas/attack2", "click Canvas/dialog/btn2");
        Assert.True(playgame._instance.hp == 100 || playgame._instance.hp == 70);
    }

    [Fact]
    public void ShopSellsPriceTimesQuantityAndRefusesTooLittleMoney()
    {
        Continue(Slot("阿明", 100, 100, 100, 20));
        Do("enter city/shopman", "click Canvas/attack2", "click Canvas/dialog/btn1");
        Assert.True(Shown("Canvas/shop"));
        Do("click Canvas/shop/content/101/up", "click Canvas/shop/content/101/buy");
        Assert.Equal(4, PlayerPrefs.GetInt("money"));
        Assert.Equal("101:2", PlayerPrefs.GetString("bagdata"));
        Assert.Equal("1", Text("Canvas/shop/content/101/num"));
        Assert.True(Shown("Canvas/shop/content/101/success"));
        Do("click Canvas/shop/content/101/buy");
        Assert.True(Shown("Canvas/shop/content/101/tishi"));
        Assert.Equal(4, PlayerPrefs.GetInt("money"));
        Do("click Canvas/shop/content/103/down", "click Canvas/shop/content/103/down");
        Assert.Equal("0", Text("Canvas/shop/content/103/num"));
        Do("click Canvas/shop/close");
        Assert.False(Shown("Canvas/shop"));
    }

    [Fact]
    public void WasteBuyerBuysEveryWasteItem()
    {
        Continue(Slot("阿明", 100, 100, 100, 0, "101:1,110:3,114:2"));
        Do("enter city/wasteman", "click Canvas/attack2", "click Canvas/dialog/btn1");
        Assert.Equal(13, PlayerPrefs.GetInt("money"));
        Assert.Equal("101:1", PlayerPrefs.GetString("bagdata"));
        Assert.Equal("1", Text("Canvas/bag/weight"));
    }

    [Fact]
    public void BagOpensWithMoneyWeightAndContents()
    {
        Continue(Slot("阿明", 100, 100, 100, 7, "101:1,114:2"));
        Do("click Canvas/bagbtn");
        Assert.Equal(0, At("Canvas/bag").transform.localPosition.x);
        Assert.Equal("11", Text("Canvas/bag/weight"));
        Assert.Equal("7", Text("Canvas/bag/money"));
        Assert.Contains("废铁 x2", Text("Canvas/bag/list"));
        Do("click Canvas/bag/close");
        Assert.Equal(3000, At("Canvas/bag").transform.localPosition.x);
    }

    [Fact]
    public void EatingFoodAddsItsValuesAndOnlyFoodHeldIsEaten()
    {
        Continue(Slot("阿明", 100, 60, 90, 0, "101:2,102:1,110:1"));
        Do("click Canvas/bag/eat/101");
        Assert.Equal(80, playgame._instance.hungry);
        Assert.Equal("101:1,102:1,110:1", PlayerPrefs.GetString("bagdata"));
        Assert.False(Shown("Canvas/hp100"));
        Do("click Canvas/bag/eat/102");
        Assert.Equal(100, playgame._instance.water);
        Assert.True(Shown("Canvas/water100"));
        Assert.Equal("101:1,110:1", PlayerPrefs.GetString("bagdata"));
        Assert.Equal("2", Text("Canvas/bag/weight"));
        Do("call Canvas/bag eat 110", "click Canvas/bag/eat/102");
        Assert.Equal("101:1,110:1", PlayerPrefs.GetString("bagdata"));
        Assert.Equal(80, playgame._instance.hungry);
    }

    [Fact]
    public void DailyRewardGivesTwoThenTomorrow()
    {
        NewGame();
        Do("click Canvas/daily", "click Canvas/dailypanel/claim");
        Assert.Equal("109:2", PlayerPrefs.GetString("bagdata"));
        Assert.False(At("Canvas/daily").GetComponent<Button>().interactable);
        Assert.True(Shown("Canvas/daily/mingr"));
        Assert.False(Shown("Canvas/dailypanel"));
    }

    [Fact]
    public void DailyRewardGivesFourAfterAVideo()
    {
        NewGame();
        Do("click Canvas/daily", "click Canvas/dailypanel/double", "click Canvas/dailydouble/watch");
        Assert.Equal("109:4", PlayerPrefs.GetString("bagdata"));
        Assert.True(Shown("Canvas/dailysuccess"));
        Assert.False(At("Canvas/daily").GetComponent<Button>().interactable);
    }

    [Fact]
    public void OnlineRewardsComeInTurnAfterTheirCountdowns()
    {
        var before = CultureInfo.CurrentCulture;
        var culture = (CultureInfo)before.Clone();
        culture.DateTimeFormat.TimeSeparator = ".";
        CultureInfo.CurrentCulture = culture;
        NewGame();
        CultureInfo.CurrentCulture = before;
        Assert.False(At("Canvas/online").GetComponent<Button>().interactable);
        Do("wait 10");
        Assert.True(At("Canvas/online").GetComponent<Button>().interactable);
        Do("click Canvas/online");
        Assert.Equal("jiangli1", At("Canvas/onlinepanel/item").GetComponent<Image>().sprite.name);
        Do("click Canvas/onlinepanel/claim");
        Assert.Equal("102:1", PlayerPrefs.GetString("bagdata"));
        Do("wait 1");
        Assert.Equal("04:59", Text("Canvas/online/countdown"));
        Do("wait 299", "click Canvas/online", "click Canvas/onlinepanel/double");
        Assert.Equal("102:1,106:2", PlayerPrefs.GetString("bagdata"));
        Do("call playgame addhungry 60", "call playgame addwater 60");
        Do("wait 300", "click Canvas/online", "click Canvas/onlinepanel/claim", "wait 300", "click Canvas/online", "click Canvas/onlinepanel/claim");
        Assert.Equal("102:1,106:2,107:1,109:1", PlayerPrefs.GetString("bagdata"));
        Assert.Equal(5, PlayerPrefs.GetInt("zaixianjiangli"));
        Do("click Canvas/online");
        Assert.True(Shown("Canvas/tomorrow"));
    }

    [Fact]
    public void FreeMoneyVideoGivesTwoHundred()
    {
        NewGame();
        Do("click Canvas/freemoney");
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Assert.Equal("+200", Text("Canvas/moneytext"));
    }

    [Fact]
    public void PauseContinueReplayAndTitle()
    {
        NewGame();
        var before = playgame._instance;
        Do("click Canvas/pause");
        Assert.True(Shown("Canvas/pausepanel"));
        Do("click Canvas/pausepanel/continue");
        Assert.False(Shown("Canvas/pausepanel"));
        Do("click Canvas/pause", "click Canvas/pausepanel/replay");
        Assert.Contains("[ad] video ad", log.ToString());
        Assert.NotSame(before, playgame._instance);
        Assert.False(Shown("Canvas/pausepanel"));
        Do("click Canvas/pause", "click Canvas/pausepanel/title");
        Assert.Equal("Main", Engine.scene);
    }

    [Fact]
    public void LockSucceedsInsideTheBandAndGoesAfterAMiss()
    {
        NewGame();
        var son = At("Canvas/lock/slider").transform;
        for (int i = 0; i < 8; i++)
        {
            Do("wait 0.5");
            Assert.InRange(son.localPosition.x, -830, 830);
        }
        son.localPosition = new Vector3(300, 0, 0);
        Do("click Canvas/lock/pick");
        Assert.Contains("开锁成功", log.ToString());
        Assert.False(Shown("Canvas/lock/lost"));
        son.localPosition = new Vector3(-500, 0, 0);
        Do("click Canvas/lock/pick");
        Assert.True(Shown("Canvas/lock/lost"));
        Do("wait 1.1");
        Assert.Null(At("Canvas/lock"));

        NewGame();
        At("Canvas").transform.localScale = new Vector3(0.5f, 0.5f, 1);
        son = At("Canvas/lock/slider").transform;
        son.localPosition = Vector3.zero;
        Do("wait 0.2");
        Assert.InRange(System.Math.Abs(son.localPosition.x), 95, 105);
    }

    class Handler : ICollisionHandler
    {
        public GameObject hit;
        public void HandleCollision(GameObject obj, Collision collision) => hit = obj;
    }

    [Fact]
    public void FireLoopsItsSoundUntilStoppedAndForwardsCollisions()
    {
        NewGame();
        var fire = At("city/fire").GetComponent<FireConstantBaseScript>();
        Assert.True(fire.AudioSource.isPlaying);
        Assert.True(fire.AudioSource.loop);
        Do("wait 1.1");
        Assert.Equal(1, fire.AudioSource.volume);
        fire.Stop();
        Do("wait 3.1");
        Assert.False(fire.AudioSource.isPlaying);

        var forward = At("city/fire").AddComponent<FireCollisionForwardScript>();
        var handler = new Handler();
        forward.CollisionHandler = handler;
        forward.OnCollisionEnter(new Collision());
        Assert.Same(At("city/fire"), handler.hit);
    }

    [Fact]
    public void GameOverStopsMusicGoesBackOrRevives()
    {
        Continue(Slot("阿明", 1, 0, 100, 0));
        Do("wait 5", "wait 2.1");
        Assert.Equal("GameOver", Engine.scene);
        Assert.False(Audio._instance.audiosource.isPlaying);
        Do("click Canvas/fuhuo");
        Assert.Equal("game", Engine.scene);
        Assert.Equal(30, playgame._instance.hp);
        Assert.Equal(30, playgame._instance.water);
        Do("call playgame addhp -30", "wait 2.1", "click Canvas/sure");
        Assert.Equal("Main", Engine.scene);
    }
}
