/*
 * Drives the in-game HUD. Each frame it redraws three ten-pip bars for hp, hunger and water from
 * playgame._instance; the first child of each bar slot is its lit pip. The other methods are
 * button handlers. The bag opens and closes by moving between local x 0 and 3000 instead of being
 * toggled; pause and continue toggle the pause panel; replay and main load scenes; createlaji1 and
 * createlaji2 spawn garbage prefabs centred on the Canvas. Several handlers show ads through
 * MyAdvertisementManager or UIData before acting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour {

    //常态下面板元素
    public GameObject pausepanel;//暂停面板
    public GameObject bucklepanel;
    public GameObject bag;
    public GameObject hpnum;
    public GameObject hungrynum;
    public GameObject waternum;//水

    public Text pname;//玩家昵称

    // Use this for initialization
    void Start () {
        // The name comes from the PlayerPrefs key playername; a missing key gives an empty string.
        pname.text = PlayerPrefs.GetString("playername");
    }
	
	// Update is called once per frame
	void Update () {
        // Redrawn every frame rather than on change, so the bars follow the playgame values with
        // no event wiring.
        showhp();
        showhungry();
        showwater();

    }


    //实时更新血量
    void showhp()
    {
        // Uses integer division and i <= hpnums, so pip 0 stays lit at hp 1..9 and none at 0.
        // Example: hp 35 gives hpnums 3, so pips 0..3 (four) are lit.
        int hpnums = playgame._instance.hp/10;
        // Each bar needs at least ten slots, each with a first child that acts as its lit pip; hp
        // of 90 or more gives hpnums 9 or higher and lights all ten.
        for (int i = 0; i <= 9; i++)
        {
            if(i <= hpnums && playgame._instance.hp > 0)
            {
                hpnum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                hpnum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    void showhungry()
    {
        int hungrynums = playgame._instance.hungry / 10;
        // A value of 0 clears every pip. Any value from 1..9 still lights pip 0.
        if(playgame._instance.hungry == 0)
        {
            for (int i = 0; i <= 9; i++)
            {
                hungrynum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            return;
        }
        for (int i = 0; i <= 9; i++)
        {
            if (i <= hungrynums)
            {
                hungrynum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                hungrynum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    void showwater()
    {
        // Same rule as hunger: 0 clears every pip, and 90..99 give waternums 9, which already
        // lights all ten, so the bar shows full before the value reaches 100.
        int waternums = playgame._instance.water / 10;
        if (playgame._instance.water == 0)
        {
            for (int i = 0; i <= 9; i++)
            {
                waternum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            return;
        }
        for (int i = 0; i <= 9; i++)
        {
            if (i <= waternums)
            {
                waternum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                waternum.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }


    //打开背包
    public void openBag()
    {
        Debug.Log("killer GamePanel openBag 背包   ==========");
        MyAdvertisementManager.OnShowInnerAds(10);
        Audio._instance.PlayAudio(6);
        // Moving to the origin shows the bag; closeBag parks it at x 3000, so it stays active
        // while out of view.
        bag.transform.localPosition = new Vector3(0, 0, 0);
    }

    //关闭背包
    public void closeBag()
    {
        Audio._instance.PlayAudio(1);
        bag.transform.localPosition = new Vector3(3000, 0, 0);
    }

    //点击暂停
    public void clickpause()
    {
        Debug.Log("killer GamePanel clickpause 暂停 ==========");
        MyAdvertisementManager.OnShowInnerAds(10);
        Audio._instance.PlayAudio(1);
        pausepanel.SetActive(true);
    }

    //继续游戏
    public void continuegame()
    {
        Debug.Log("killer GamePanel continuegame ==========");
        Audio._instance.PlayAudio(1);
        pausepanel.SetActive(false);
    }

    //重新开始
    public void replay()
    {
        Debug.Log("killer GamePanel replay 重新开始==========");
        // Shows a video ad, then reloads the game scene from its start.
        MyAdvertisementManager.OnShowVideoAds();
        Audio._instance.PlayAudio(1);
        SceneManager.LoadScene("game");
    }

    //返回主页
    public void main()
    {
        Debug.Log("killer GamePanel main 主页 ==========");
        Audio._instance.PlayAudio(1);
        SceneManager.LoadScene("Main");
    }

    //实时创建垃圾(自动) 1是厨余垃圾  2是可回收垃圾
    public void createlaji1()
    {
        Debug.Log("killer GamePanel createlaji1   ==========");
        GameObject go = Instantiate(Resources.Load("laji1", typeof(GameObject))) as GameObject;
        GameObject canvas = GameObject.Find("Canvas");
        go.transform.SetParent(canvas.transform);
        // Centred on the Canvas; the two spawners differ only in the prefab name they load.
        go.transform.localPosition = Vector3.zero;
        GameObject laji = go.transform.GetChild(3).gameObject;
    }
    //实时创建垃圾(自动) 1是厨余垃圾  2是可回收垃圾
    public void createlaji2()
    {
        Debug.Log("killer GamePanel createlaji2   ==========");

        GameObject go = Instantiate(Resources.Load("laji2", typeof(GameObject))) as GameObject;
        GameObject canvas = GameObject.Find("Canvas");
        go.transform.SetParent(canvas.transform);
        go.transform.localPosition = Vector3.zero;
        GameObject laji = go.transform.GetChild(3).gameObject;
    }


    public void viewmoney()
    {
        // Same pattern as the dialog's video button, but with viewstate 1.
        UIData._Instance.viewstate = 1;
        UIData._Instance.ShowAdXX();
    }

}
