/*
 * Keeps one persistent object that links the game to a native ad layer. Most entry points only
 * log. ShowAdXX asks MyGameManagerController for a video and, on success, viewsuccess grants the
 * reward chosen by viewstate. Callers must set viewstate, and viewnode for states 7 to 11, before
 * asking for a video. The class also keeps a daily check in PlayerPrefs and passes the Escape key
 * to a Java bridge's exit call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;


public class UIData : MonoBehaviour
{
    public static UIData _Instance;
    public int Switch; //0允许支付 1本地控制
    public static AndroidJavaObject s_jo;

    public int viewstate;//0 进入UIDATA 1帐篷角色头顶看视频+ 200现金 2垃圾桶看视频拿钱 3垃圾桶1对话导官宣时拿钱 4垃圾桶2对话导官宣时看视频 5看视频补充体力
   /// <summary>
   /// Object whose component receives the reward for viewstate 7 to 11; it must carry the matching
   /// component.
   /// </summary>
   public GameObject viewnode;



    // Start is called before the first frame update
    void Awake()
    {
        // Only the first instance is kept alive across scene loads. Later copies are destroyed
        // and do not replace _Instance.
        if (_Instance == null)//static object _instance,挂载了这个脚本的对象
        {
            DontDestroyOnLoad(this.gameObject);
            _Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
        print("awake");
    }

    public void AndroidSingle()
    {

    }

    //观看广告获得奖励
    public void ShowAd(string a)
    {
       Debug.Log("killer UIDATA ShowAd==========" + a);
    }

    //看视频（任意按钮）
    public void ShowAdXX()
    {
       Debug.Log("killer UIDATA ShowAdXX看视频==========");
       // viewstate is read when the callback runs, not when the video is requested, so a change in
       // between changes the reward.
       MyGameManagerController.GetInstance().ShowVideoAd(()=>viewsuccess());
    }

    //直视窗口广告 （免费金币 苹果免费提现）
    public void ShowAdZS()
    {
       Debug.Log("killer UIDATA ShowAdZS==========");
    }
    

    //Banner
    public void ShowAdBN()
    {
      Debug.Log("killer UIDATA ShowAdBN==========");
    }
    public void hideAdBN()
    {
    }

    //icon
    public void showAdicon()
    {
      Debug.Log("killer UIDATA showAdicon==========");
    }
    public void hideAdicon()
    {
    }

    //开关切换
    public void SwitchPay(string b)
    {
        // int.Parse throws FormatException on text that is not an integer.
        Switch = int.Parse(b);

        Debug.Log("==========java调用Unity+++++++++==call set ad switchUnity" + b);
    }

    public void UnityStar()
    {
        Debug.Log("==========调用java+++++++++==JavaStar");
    }


    //内购应用商店展示商品
    public void buyshow(string pid)
    {
        Debug.Log("killer UIDATA buyshow==========:" + pid);
    }

    public static bool isNewDay() //判断是否有更新--->可以使用这个作为开始游戏的判断（如果为真是新的一天，可以把日期store，宝箱sotre，0元购套餐sore，随机礼包购买和分享的sore，每日任务store，红点完成的任务store）
    {
        // AllDay holds a slash-joined list of long date strings. The first call on a new day
        // appends "/" and that day's date and returns true, and later calls that day return false.
        // The list grows by one entry per day, and its format follows the device's culture
        // settings.
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            string allday = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", allday + "/" + DateTime.Now.ToLongDateString());
            return true;
        }
        return false;
    }

    //退出游戏前执行
    public void QuitGame()
    {
        Debug.Log("退出游戏");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))//这是写在Update函数下的
        {
            // The Java classes exist only on Android; they are created anew on each Escape press.
            AndroidJavaClass bridge = new AndroidJavaClass("org.roid.sharp.ILBridge");
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");            
            bridge.CallStatic("exit", activity);
        }
    }

    public bool Probability(int percent)
    {
      // Range(1, 101) returns 1 to 100, so percent 30 gives true 29% of the time. Zero or below
      // never returns true, and 101 or above always does.
      return UnityEngine.Random.Range(1, 101) < percent;
    }

    public void viewsuccess()
    {
        // Each state is checked on its own; a value outside 1 to 11 grants nothing.
        if (viewstate == 1)
        {
         playgame._instance.addmoney(200);
        }
         if (viewstate == 2)
         {
         // "(Clone)" is the suffix Unity gives to instantiated copies, so this finds the spawned
         // instance and not the prefab.
         GameObject.Find("laji1(Clone)").GetComponent<laji>().viewsuccess();
         }
         if (viewstate == 3)
         {
         GameObject.Find("laji2(Clone)").GetComponent<laji2>().viewsuccess();
         }
         if (viewstate == 4)
         {
           GameObject.Find("DialogManager").GetComponent<DiaLogManager>().shuaxin();
         }
         if (viewstate == 5)
         {
           // Refills the three stats to 30 and reloads the game scene so they are read again.
           PlayerPrefs.SetInt("hp" ,30);
           PlayerPrefs.SetInt("hungry" ,30);
           PlayerPrefs.SetInt("water" ,30);
           SceneManager.LoadScene("game");
         }
         if (viewstate == 6)
         {
           GameObject.Find("Canvas").GetComponent<Main>().fuhuosuccess();
         }

         if (viewstate == 7)
         {
           viewnode.GetComponent<zaixianjiangli>().viewsuccess();
         }
         if(viewstate == 8)
         {
           viewnode.GetComponent<meirjiangli>().viewsuccess();
         }
         if (viewstate == 9)
         {
          viewnode.GetComponent<qidaopanel>().viewmoneysuccess();
         }
         if (viewstate == 10)
         {
           viewnode.GetComponent<qidaopanel>().viewitemsuccess();
         }
         if (viewstate == 11)
         {
            viewnode.GetComponent<qidaopanel>().againsuccess();
         }

    }

}
