/*
 * Drives the title-scene menu by switching its panels on and off and keeping the chosen save slot,
 * 1 to 3, in the PlayerPrefs key "data". createnewfile and continuegame store that key, and the
 * later steps read it: createnewname, playgame, contine, fuhuosuccess, continegame and del.
 * contine copies the selected data1, data2 or data3 singleton into a shared set of PlayerPrefs
 * keys. Callers then overwrite some of those keys, such as the name or the revived stats, and show
 * the loading panel. Entered names are checked against a comma-separated word list from
 * objectsInfoListText.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    
    public GameObject main1;
    public GameObject main2;
    public GameObject createfile;
    public GameObject createname;
    public GameObject continuefile;
    public GameObject loading;
    public InputField playname;
    public Text nametext;
    public GameObject tishi;
    public GameObject mingan;
    /// <summary>
    /// Comma-separated list of blocked words. namechange and playgame split it on ',' and test the
    /// entered name against each entry with Contains.
    /// </summary>
    public TextAsset objectsInfoListText;
    // Start is called before the first frame update

    void Start()
    {
        // Start always returns to the first panel, with the slot, new-file, name and loading
        // panels hidden; continuefile, tishi and mingan keep whatever state the scene gave them.
        main1.SetActive(true);
        main2.SetActive(false);
        createfile.SetActive(false);
        createname.SetActive(false);
        loading.SetActive(false);
        Debug.Log("killer Main Start");

       



        // isFirstInGame is static, so it outlives scene reloads. On the first Start it is cleared
        // and MyGameManagerController.GetInstance runs; on every later Start, OnShowInnerAds(10)
        // runs instead.
        if(MyAdvertisementManager.isFirstInGame == false)
        {

            MyAdvertisementManager.OnShowInnerAds(10);
        }
        else
        {
            MyAdvertisementManager.isFirstInGame = false;
            MyGameManagerController.GetInstance();
        }

    }

    //进入游戏 
    public void enterplay()
    {
        Audio._instance.PlayAudio(1);
        main1.SetActive(false);
        main2.SetActive(true);

    }

    //点击新建
    public void createnewfile(int num)
    {
        
        Debug.Log("killer Main createnewfile 新建存档");
       
        

        MyAdvertisementManager.OnShowInnerAds(10);
        Audio._instance.PlayAudio(5);
        createfile.SetActive(true);
        // Remembers the slot that was clicked. createnewname, contine and del read this key later
        // to choose between data1, data2 and data3.
        PlayerPrefs.SetInt("data", num);

    }

    //关闭新建
    public void closecreatefile()
    {
        Audio._instance.PlayAudio(1);
        createfile.SetActive(false);
    }



    //进入游戏
    public void createnewname()
    {
        Audio._instance.PlayAudio(1);
        createfile.SetActive(false);

        // GetInt returns 0 when "data" was never set. That value falls to the else branch, which
        // writes the 玩家3 name, while contine copies nothing for it.
        int data=PlayerPrefs.GetInt("data");

        if(data==1)
        {
         
            // contine runs first so the slot's saved values fill the shared keys. The default name
            // written right after then replaces the playername that contine copied.
            contine();
            PlayerPrefs.SetString("playername", "玩家1");
            loading.SetActive(true);
        }
        else if(data==2)
        {
            
            contine();
            PlayerPrefs.SetString("playername", "玩家2");
            loading.SetActive(true);
        }
        else
        {
            
            contine();
            PlayerPrefs.SetString("playername", "玩家3");
            loading.SetActive(true);
        }

    }

    //关闭createname
    public void closecreatename()
    {
        Audio._instance.PlayAudio(1);
        createname.SetActive(false);
    }


    //继续游戏
    public void continuegame(int num)
    {
        Debug.Log("killer Main continuegame  ==========");
        Audio._instance.PlayAudio(1);
        // A slot whose hp is 0 hides child 3 and shows child 5 of the continuefile panel; every
        // other case does the reverse. Example: num 2 with data2 hp 0 shows child 5.
        if(num==1&& data1._instance.hp==0)
        {
            continuefile.transform.GetChild(3).gameObject.SetActive(false);
            continuefile.transform.GetChild(5).gameObject.SetActive(true);
        }else if (num == 2 && data2._instance.hp == 0)
        {
            continuefile.transform.GetChild(3).gameObject.SetActive(false);
            continuefile.transform.GetChild(5).gameObject.SetActive(true);
        }else if (num == 3 && data3._instance.hp == 0)
        {
            continuefile.transform.GetChild(3).gameObject.SetActive(false);
            continuefile.transform.GetChild(5).gameObject.SetActive(true);
        }
        else
        {
            continuefile.transform.GetChild(3).gameObject.SetActive(true);
            continuefile.transform.GetChild(5).gameObject.SetActive(false);
        }
        continuefile.SetActive(true);
        // Stored so that contine, fuhuosuccess, continegame and del later act on this same slot.
        PlayerPrefs.SetInt("data", num);

    }

    //关闭continuegame
    public void closecontinuegame()
    {
        Audio._instance.PlayAudio(1);
        continuefile.SetActive(false);
    }



    //关闭loading
    public void closeloading()
    {
        Audio._instance.PlayAudio(1);
        loading.SetActive(false);
    }


    public void namechange()
    {

        print("改变*********"+nametext.text);

        // Only the first blocked word found is masked, with one '*' per character, and the masked
        // text goes into the playname field. Example: list "ab,cd" and name "xabcd" give "x**cd",
        // and "cd" stays because the method returns after the first hit.
        string[] words = objectsInfoListText.text.Split(',');
        foreach(string str in words)
        {
            if (nametext.text.Contains(str))
            {
                
                print("包含屏蔽字"+ nametext.text.Contains(str));
                string mask = "";

                for(int i = 1; i <= str.Length; i++)
                {
                    mask += "*";
                }

                string masked = nametext.text.Replace(str, mask);
                print("包含屏蔽字2"+masked);
                playname.text = masked;

                return;
            }
            
        }
       

    }






    //玩游戏
    public void playgame()
    {
        Audio._instance.PlayAudio(1);

        print("输入名字" + nametext.text);

        // An empty name shows tishi and hides it after one second through closetishiname; nothing
        // is saved.
        if(nametext.text=="")
        {
            tishi.SetActive(true);
            Invoke("closetishiname", 1f);
            return;
        }

        string[] words = objectsInfoListText.text.Split(',');
        bool allowed = true;
        // The loop does not stop at the first hit, so mingan is shown and a close is scheduled
        // once for each matching word. Any hit blocks the save.
        foreach(string str in words)
        {
            print(nametext.text.Contains(str));
            if (nametext.text.Contains(str))
            {
                print("包含敏感词汇");
                print("==========="+str);
                mingan.SetActive(true);
                Invoke("closemingantxt", 1f);
                allowed=false;
            }
        }


        if(allowed)
        {
            // As in createnewname, contine runs before the typed name is stored, so the typed name
            // replaces the slot's saved one.
            contine();
            PlayerPrefs.SetString("playername", nametext.text);
            loading.SetActive(true);
        }

        
        
    }


    public void closemingantxt()
    {
        mingan.SetActive(false);
    }

    public void closetishiname()
    {
        tishi.SetActive(false);
    }


    //继续游戏
    public void contine()
    {

        // Copies every field of the slot named by "data" into the shared keys. The three branches
        // differ only in which singleton they read, and a value outside 1 to 3 writes nothing.
        if (PlayerPrefs.GetInt("data") == 1)
        {
            PlayerPrefs.SetString("playername", data1._instance.playername);
            PlayerPrefs.SetInt("hp", data1._instance.hp);
            PlayerPrefs.SetInt("hungry", data1._instance.hungry);
            PlayerPrefs.SetInt("water", data1._instance.water);
            PlayerPrefs.SetInt("money", data1._instance.money);

            PlayerPrefs.SetString("bagdata", data1._instance.bagdata);

            PlayerPrefs.SetInt("today", data1._instance.today);

            PlayerPrefs.SetString("lajixiang1", data1._instance.lajixiang1);
            PlayerPrefs.SetString("lajixiang2", data1._instance.lajixiang2);
            PlayerPrefs.SetString("lajixiang3", data1._instance.lajixiang3);
            PlayerPrefs.SetString("lajixiang4", data1._instance.lajixiang4);

            PlayerPrefs.SetString("lajitong1", data1._instance.lajitong1);
            PlayerPrefs.SetString("lajitong2", data1._instance.lajitong2);
            PlayerPrefs.SetString("lajitong3", data1._instance.lajitong3);
            PlayerPrefs.SetString("lajitong4", data1._instance.lajitong4);
            PlayerPrefs.SetString("lajitong5", data1._instance.lajitong5);
            PlayerPrefs.SetString("lajitong6", data1._instance.lajitong6);


        }else if (PlayerPrefs.GetInt("data") == 2)
        {
            PlayerPrefs.SetString("playername", data2._instance.playername);
            PlayerPrefs.SetInt("hp", data2._instance.hp);
            PlayerPrefs.SetInt("hungry", data2._instance.hungry);
            PlayerPrefs.SetInt("water", data2._instance.water);
            PlayerPrefs.SetInt("money", data2._instance.money);

            PlayerPrefs.SetString("bagdata", data2._instance.bagdata);

            PlayerPrefs.SetInt("today", data2._instance.today);

            PlayerPrefs.SetString("lajixiang1", data2._instance.lajixiang1);
            PlayerPrefs.SetString("lajixiang2", data2._instance.lajixiang2);
            PlayerPrefs.SetString("lajixiang3", data2._instance.lajixiang3);
            PlayerPrefs.SetString("lajixiang4", data2._instance.lajixiang4);

            PlayerPrefs.SetString("lajitong1", data2._instance.lajitong1);
            PlayerPrefs.SetString("lajitong2", data2._instance.lajitong2);
            PlayerPrefs.SetString("lajitong3", data2._instance.lajitong3);
            PlayerPrefs.SetString("lajitong4", data2._instance.lajitong4);
            PlayerPrefs.SetString("lajitong5", data2._instance.lajitong5);
            PlayerPrefs.SetString("lajitong6", data2._instance.lajitong6);

        }
        else if (PlayerPrefs.GetInt("data") == 3)
        {
            PlayerPrefs.SetString("playername", data3._instance.playername);
            PlayerPrefs.SetInt("hp", data3._instance.hp);
            PlayerPrefs.SetInt("hungry", data3._instance.hungry);
            PlayerPrefs.SetInt("water", data3._instance.water);
            PlayerPrefs.SetInt("money", data3._instance.money);

            PlayerPrefs.SetString("bagdata", data3._instance.bagdata);

            PlayerPrefs.SetInt("today", data3._instance.today);

            PlayerPrefs.SetString("lajixiang1", data3._instance.lajixiang1);
            PlayerPrefs.SetString("lajixiang2", data3._instance.lajixiang2);
            PlayerPrefs.SetString("lajixiang3", data3._instance.lajixiang3);
            PlayerPrefs.SetString("lajixiang4", data3._instance.lajixiang4);

            PlayerPrefs.SetString("lajitong1", data3._instance.lajitong1);
            PlayerPrefs.SetString("lajitong2", data3._instance.lajitong2);
            PlayerPrefs.SetString("lajitong3", data3._instance.lajitong3);
            PlayerPrefs.SetString("lajitong4", data3._instance.lajitong4);
            PlayerPrefs.SetString("lajitong5", data3._instance.lajitong5);
            PlayerPrefs.SetString("lajitong6", data3._instance.lajitong6);
        }
    }

    //复活
    public void fuhuo()
    {
        Debug.Log("killer Main fuhuo");
        // viewstate is set to 6 before ShowAdXX is called; laji and laji2 set 2 and 3 before the
        // same call.
        UIData._Instance.viewstate = 6;
        UIData._Instance.ShowAdXX();
    }

    //复活视频成功
    public void fuhuosuccess()
    {
        Debug.Log("killer Main fuhuosuccess");
        // contine copies the slot first. The three SetInt calls after it then replace hp, hungry
        // and water with 30, whatever the slot held.
        contine();
        Audio._instance.PlayAudio(1);
        PlayerPrefs.SetInt("hp", 30);
        PlayerPrefs.SetInt("hungry", 30);
        PlayerPrefs.SetInt("water", 30);
        loading.SetActive(true);
    }

    public void continegame()
    {
        // Works like fuhuosuccess but keeps the slot's saved hp, hungry and water.
        contine();
        Audio._instance.PlayAudio(1);
        loading.SetActive(true);
    }



    public void del()
    {
        // Clears the selected slot through its own del, then reloads the Main scene so its objects
        // start again from Start.
        if(PlayerPrefs.GetInt("data")==1)
        {
            data1._instance.del();
        }else if (PlayerPrefs.GetInt("data") == 2)
        {
            data2._instance.del();
        }
        else if (PlayerPrefs.GetInt("data") == 3)
        {
            data3._instance.del();
        }

        SceneManager.LoadScene("Main");
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
