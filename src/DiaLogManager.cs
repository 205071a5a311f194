/*
 * Runs the NPC talk flow: showdialog fills one shared dialog panel with text and two button
 * labels, chosen by the tag of player._instance.coller. Later, clickBtn reads the label of the
 * clicked button and rolls a random outcome for it. Seven passer-by NPCs each have a bool that
 * showdialog clears on first contact. Update then schedules a reset of that flag, by method name,
 * 300 s later, and shuaxin can restore it at once. Outcomes go through showqidao, which shows one
 * of three result views on qitaopanel; hp losses play a short hit animation that delayed back*
 * calls undo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DiaLogManager : MonoBehaviour
{

    /// <summary>
    /// Static handle set in Awake, through which other scripts reach the dialog; if several
    /// instances exist, the last one to wake wins.
    /// </summary>
    public static DiaLogManager _instance;
    /// <summary>
    /// One availability flag per passer-by NPC: true means the next showdialog offers the beg and
    /// rob choices, false means it shows the locked dialog with the video option. Each NPC's tag
    /// plus "statetrue" is the name of its reset method, which both Update and shuaxin rely on.
    /// </summary>
    public bool gentlemanstate = true;
    public bool tyrantmanstate = true;
    public bool oldmanstate = true;
    public bool youngmanstate = true;
    public bool youngwomanstate = true;
    public bool workmanstate = true;
    public bool beautywomanstate = true;
    /// <summary>
    /// One panel is reused for every NPC; only the text and the two button labels change between
    /// talks.
    /// </summary>
    public GameObject dialogpanel;
    public GameObject shoppanel;
    public Text dialoftext;
    /// <summary>
    /// Button labels double as action keys: clickBtn compares these exact strings, so every label
    /// set in showdialog must match a branch there.
    /// </summary>
    public Text clickbtn1;
    public Text clickbtn2;
    /// <summary>
    /// Result panel with three child views: 0 shows an amount, 1 shows an item icon, 2 is shown for
    /// the empty and hp-loss results.
    /// </summary>
    public GameObject qitaopanel;// 奇遇转盘,
    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
         
    }
   
    //实时更新
    void Update()
    {
        // Runs every frame. IsInvoking stops a locked flag from getting a new timer each frame, so
        // at most one reset is pending per NPC, counted from the first frame after the flag was
        // cleared. The 300 s match the 5-minute wait given in the locked dialog text.
        if (!gentlemanstate && !IsInvoking("gentlemanstatetrue"))
        {
            Invoke("gentlemanstatetrue", 300f);
        }

        if (!tyrantmanstate && !IsInvoking("tyrantmanstatetrue"))
        {
            Invoke("tyrantmanstatetrue", 300f);
        }
        if (!oldmanstate && !IsInvoking("oldmanstatetrue"))
        {
            Invoke("oldmanstatetrue", 300f);
        }
        if (!youngmanstate && !IsInvoking("youngmanstatetrue"))
        {
            Invoke("youngmanstatetrue", 300f);
        }
        if (!youngwomanstate && !IsInvoking("youngwomanstatetrue"))
        {
            Invoke("youngwomanstatetrue", 300f);
        }
        if (!workmanstate && !IsInvoking("workmanstatetrue"))
        {
            Invoke("workmanstatetrue", 300f);
        }
        if (!beautywomanstate && !IsInvoking("beautywomanstatetrue"))
        {
            Invoke("beautywomanstatetrue", 300f);
        }
    }

    /// <summary>
    /// Reset targets called by name from Update's Invoke; renaming any of them breaks that Invoke
    /// and the CancelInvoke in shuaxin without any compile error.
    /// </summary>
    public void gentlemanstatetrue()
    {
        gentlemanstate = true;
    }
    public void tyrantmanstatetrue()
    {
        tyrantmanstate = true;
    }
    public void oldmanstatetrue()
    {
        oldmanstate = true;
    }
    public void youngmanstatetrue()
    {
        youngmanstate = true;
    }
    public void youngwomanstatetrue()
    {
        youngwomanstate = true;
    }
    public void workmanstatetrue()
    {
        workmanstate = true;
    }
    public void beautywomanstatetrue()
    {
        beautywomanstate = true;
    }

    //显示提示对话框
    public void showdialog()
    {
        Debug.Log("killer DialogManager showdialog  ==========");
        // The tag of the object the player is touching picks the branch. Each passer-by NPC has a
        // pair of branches: the available one clears its flag right away, so the lock starts when
        // the dialog opens, not when a choice is made; the locked one swaps the first label for
        // the video option. A tag that matches no branch leaves the previous text and labels in
        // place, and the panel still opens.
        if(player._instance.coller.tag == "shopman")
        {
            // Shop and waste NPCs have no flag, so their dialog is available on every contact.
            dialoftext.text = "杂货店员: 要啥快买，买完快走！ ";
            clickbtn1.text = "购买商品";
            clickbtn2.text = "转身离开";
            Audio._instance.PlayAudio(3);
        }
        else if (player._instance.coller.tag == "wasteman")
        {
            dialoftext.text = "废品回收: 又有什么新的收获！ ";
            clickbtn1.text = "出售废品";
            clickbtn2.text = "转身离开";
            Audio._instance.PlayAudio(26);
        }
        else if (player._instance.coller.tag == "gentleman" && gentlemanstate)
        {
            Audio._instance.PlayAudio(27);
            // Cleared here rather than in clickBtn, so Update starts the 300 s reset as soon as
            // this dialog opens.
            gentlemanstate = false;
            dialoftext.text = "老绅士: 您好！先生有什么事情么？";
            clickbtn1.text = "先生，可怜可怜我把！";
            clickbtn2.text = "老东西把钱交出来";
        }
        else if (player._instance.coller.tag == "gentleman" && !gentlemanstate)
        {
            Audio._instance.PlayAudio(27);
            dialoftext.text = "老绅士: 您好！先生有什么事情么？（5分钟过后可交互）";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "tyrantman" && tyrantmanstate)
        {
            Audio._instance.PlayAudio(23);
            tyrantmanstate = false;
            dialoftext.text = "中东土豪: 阿巴，阿巴，阿巴，阿巴";
            clickbtn1.text = "先生，请施舍给我点饭钱吧！";
            clickbtn2.text = "看你这么有钱，给我点钱花花";
        }
        else if (player._instance.coller.tag == "tyrantman" && !tyrantmanstate)
        {
            Audio._instance.PlayAudio(23);
            dialoftext.text = "中东土豪: 阿巴，阿巴，阿巴，阿巴(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "oldman" && oldmanstate)
        {
            Audio._instance.PlayAudio(27);    
            oldmanstate = false;
            dialoftext.text = "老头: 小伙子，有什么事情么？";
            clickbtn1.text = "行行好吧！我已经几天没吃饭了。";
            clickbtn2.text = "不给钱别怪我不客气";
        }
        else if (player._instance.coller.tag == "oldman" && !oldmanstate)
        {
            Audio._instance.PlayAudio(27);
            dialoftext.text = "老头: 小伙子，有什么事情么？(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "youngman" && youngmanstate)
        {
            Audio._instance.PlayAudio(27);
            youngmanstate = false;
            dialoftext.text = "青年人: 怎么了？有什么可以帮你?";
            clickbtn1.text = "赏我一口饭吃吧！";
            clickbtn2.text = "快把钱给我交出来！";
        }
        else if (player._instance.coller.tag == "youngman" && !youngmanstate)
        {
            Audio._instance.PlayAudio(27);
            dialoftext.text = "青年人: 怎么了？有什么可以帮你?(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "youngwoman" && youngwomanstate)
        {
            Audio._instance.PlayAudio(24);
            youngwomanstate = false;
            dialoftext.text = "女青年: 怎么了？有什么可以帮你?";
            clickbtn1.text = "小姐，行行好吧！";
            clickbtn2.text = "打劫，快点把身上的东西交出来。";
        }
        else if (player._instance.coller.tag == "youngwoman" && !youngwomanstate)
        {
            Audio._instance.PlayAudio(24);
            dialoftext.text = "女青年: 怎么了？有什么可以帮你?(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "workman" && workmanstate)
        {
            Audio._instance.PlayAudio(27);
            workmanstate = false;
            dialoftext.text = "上班族: 有事快说！上班快迟到了！";
            clickbtn1.text = "给我点吃的吧！";
            clickbtn2.text = "打劫，快点把身上的东西交出来。";
        }
        else if (player._instance.coller.tag == "workman" && !workmanstate)
        {
            Audio._instance.PlayAudio(27);
            dialoftext.text = "上班族: 有事快说！上班快迟到了！(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "beautywoman" && beautywomanstate)
        {
            Audio._instance.PlayAudio(24);
            beautywomanstate = false;
            dialoftext.text = "美女: 有事快说！我还要去约会呢！";
            clickbtn1.text = "给我点吃的吧！";
            clickbtn2.text = "打劫，快点把身上的东西交出来。";
        }
        else if (player._instance.coller.tag == "beautywoman" && !beautywomanstate)
        {
            Audio._instance.PlayAudio(24);
            dialoftext.text = "美女: 有事快说！我还要去约会呢！(5分钟过后可交互)";
            clickbtn1.text = "看视频可再次交互!";
            clickbtn2.text = "转身离开";
        }
        else if (player._instance.coller.tag == "badman")
        {
            Audio._instance.PlayAudio(25);
            dialoftext.text = "地头蛇: 要么给钱要么挨揍！把钱交出来！ ";
            clickbtn1.text = "给钱";
            clickbtn2.text = "不给钱";
        }
        // Activated after the branch, so the panel opens with its labels already set.
        dialogpanel.SetActive(true);
    }

    //关闭对话框
    public void closedialog()
    {
        // Only hides the panel; text and labels stay as they are until the next showdialog.
        dialogpanel.SetActive(false);
    }
    
    //刷新
    public void shuaxin()
    {
        // Makes the current NPC available again at once and drops its queued reset, so the next
        // talk waits the full 300 s.
        if (player._instance.coller.tag == "gentleman")
        {
            gentlemanstate = true;
        }
        else if (player._instance.coller.tag == "tyrantman")
        {
            tyrantmanstate = true;
        }
        else if (player._instance.coller.tag == "oldman")
        {
            oldmanstate = true;
        }
        else if (player._instance.coller.tag == "youngman")
        {
            youngmanstate = true;
        }
        else if (player._instance.coller.tag == "youngwoman")
        {
            youngwomanstate = true;
        }
        else if (player._instance.coller.tag == "workman")
        {
            workmanstate = true;
        }
        else if (player._instance.coller.tag == "beautywoman")
        {
            beautywomanstate = true;
        }
        // Builds the reset method name from the tag, e.g. "oldman" gives "oldmanstatetrue", so any
        // reset Update queued is dropped. For shopman, wasteman or badman, the name matches no
        // scheduled call and nothing is cancelled.
        CancelInvoke(player._instance.coller.tag + "statetrue");
        closedialog();
    }


    //点击执行事件
    public void clickBtn()
    {

        // Reads the label of the currently selected UI object, so the click must have selected the
        // button. The label text, not the button, decides the action, so NPCs whose labels are
        // equal share one branch.
        string btntext = EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Text>().text;
        if (btntext == "购买商品")
        {
            shoppanel.SetActive(true);
            closedialog();
        }
        else if (btntext == "转身离开")
        {
            closedialog();
        }
        else if (btntext == "看视频可再次交互!")
        {
            // Sets viewstate 4 before ShowAdXX; unlike the other branches, this one leaves the
            // dialog open.
            UIData._Instance.viewstate = 4;
            UIData._Instance.ShowAdXX();
        }
       
        else if (btntext == "出售废品")
        {
            bag._instance.sellwaste();
            closedialog();
        }
        else if(btntext == "先生，请施舍给我点饭钱吧！" || btntext == "先生，可怜可怜我把！")
        {
            // Beg label of both tyrantman and gentleman. Random.Range with ints excludes the upper
            // bound, so a is 1..10 (each value a 10% slice) and p is 10..19. Example: a = 3 passes
            // a <= 3 and shows view 0 with p; a = 4 shows the empty view, so the odds are 30%
            // money, 70% nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(10, 20);
            if (a <= 3)
            {
                Audio._instance.PlayAudio(21);
                showqidao(0, p);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "看你这么有钱，给我点钱花花")
        {
            // Tyrant rob: a == 2 (10%) shows money p of 30..49; a of 3 or 4 (20%) costs s hp,
            // 10..19; the other 70% give nothing. Example: a = 4, s = 12 takes 12 hp and shows
            // view 2.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(30, 50);
            int s = UnityEngine.Random.Range(10, 20);
            if (a == 2)
            {
                Audio._instance.PlayAudio(21);
                showqidao(0, p);
            }
            else if (a > 2 && a <= 4)
            {
                Audio._instance.PlayAudio(22);
                // Hit sequence shared by every hp-loss branch: the NPC's Animator int
                // "tyrantmanstate" goes to 1 and the player's "state" to 6. backstate resets the
                // player after 0.5 s, and the NPC-specific back method resets the NPC after 0.8 s.
                playgame._instance.addhp(-s);
                player._instance.coller.GetComponent<Animator>().SetInteger("tyrantmanstate", 1);
                player._instance.playanim.SetInteger("state", 6);
                Invoke("backstate", 0.5f);
                // backtyrantmanstate finds the NPC by the path city/tyrantman, not through coller,
                // so the reset only reaches the hit NPC if it sits at that path.
                Invoke("backtyrantmanstate", 0.8f);
                // showqidao uses num only for views 0 and 1, so the s passed here with view 2 does
                // not reach the panel through that method.
                showqidao(2, s);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "给我点吃的吧！")
        {
            // Beg label of workman and beautywoman: a of 1..5 (50%) gives money p of 3..9 with a
            // moneyfly effect, a of 6..7 (20%) gives item id k of 101..124, and a of 8..10 (30%)
            // gives nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(3, 10);
            int k = UnityEngine.Random.Range(101, 125);
            if (a <= 5)
            {
                Audio._instance.PlayAudio(21);
                // The moneyfly prefab is loaded from Resources and parented to the object named
                // Canvas; nothing here positions or removes it.
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else if (a >= 6 && a <= 7)
            {
                // k is passed as an item id: showqidao looks it up through propinfo for its icon
                // and stores it on the qidaopanel component.
                showqidao(1, k);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "打劫，快点把身上的东西交出来。" || btntext == "老东西把钱交出来")
        {
            // Shared by youngwoman, workman, beautywoman and gentleman: 50% money of 5..10,
            // otherwise nothing. It never costs hp.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(5, 11);
            if (a <= 5)
            {
                Audio._instance.PlayAudio(21);
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "赏我一口饭吃吧！")
        {
            // Youngman beg: a of 1..2 (20%) gives money of 3 or 4, since Range(3, 5) excludes 5; a
            // of 3..6 (40%) gives an item; the last 40% give nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(3, 5);
            int k = UnityEngine.Random.Range(101, 125);
            if (a <= 2)
            {
                Audio._instance.PlayAudio(21);
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else if (a >= 3 && a <= 6)
            {
                showqidao(1, k);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "快把钱给我交出来！")
        {
            // Youngman rob never pays out: half the time it costs p hp, 20..29, and otherwise
            // nothing happens. The NPC reset goes through backyoungmanstate.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(20, 30);
            if (a <= 5)
            {
                Audio._instance.PlayAudio(22);
                playgame._instance.addhp(-p);
                player._instance.coller.GetComponent<Animator>().SetInteger("tyrantmanstate", 1);
                player._instance.playanim.SetInteger("state", 6);
                Invoke("backstate", 0.5f);
                Invoke("backyoungmanstate", 0.8f);
                showqidao(2, p);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "小姐，行行好吧！")
        {
            // Youngwoman beg: a of 1..3 (30%) gives money 3..9, a of 4..5 (20%) gives an item, and
            // the other 50% give nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(3, 10);
            int k = UnityEngine.Random.Range(101, 125);
            if (a <= 3)
            {
                Audio._instance.PlayAudio(21);
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else if (a >= 4 && a <= 5)
            {
                showqidao(1, k);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "行行好吧！我已经几天没吃饭了。")
        {
            // Oldman beg: an even split between money of 3..9 and nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(3, 10);
            if (a <= 5)
            {
                Audio._instance.PlayAudio(21);
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "不给钱别怪我不客气")
        {
            // Oldman rob: a == 3 (10%) gives money 5..9, and a == 4 (10%, the only value with a >
            // 3 && a <= 4) costs s hp, 10..19. The remaining 80% give nothing.
            int a = UnityEngine.Random.Range(1, 11);
            int p = UnityEngine.Random.Range(5, 10);
            int s = UnityEngine.Random.Range(10, 20);
            if (a == 3)
            {
                Audio._instance.PlayAudio(21);
                GameObject go = Instantiate(Resources.Load("moneyfly", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                go.transform.SetParent(canvas.transform);
                showqidao(0, p);
            }
            else if (a > 3 && a <= 4)
            {
                Audio._instance.PlayAudio(22);
                playgame._instance.addhp(-s);
                player._instance.coller.GetComponent<Animator>().SetInteger("tyrantmanstate", 1);
                player._instance.playanim.SetInteger("state", 6);
                Invoke("backstate", 0.5f);
                Invoke("backoldmanstate", 0.8f);
                showqidao(2, s);
            }
            else
            {
                showqidao(2, 0);
                Audio._instance.PlayAudio(36);
            }
            closedialog();
        }
        else if (btntext == "给钱")
        {
            
                // Reads money straight from PlayerPrefs. With 50 or more, view 0 shows -50; below
                // 50 the bully hits for 30 hp half the time, and in the other half no result view
                // opens at all.
                if (PlayerPrefs.GetInt("money") >= 50)
                {
                    showqidao(0, -50);
                }
                else
                {
                    if(UnityEngine.Random.Range(1, 11) <= 5)
                    {
                        Audio._instance.PlayAudio(22);
                        playgame._instance.addhp(-30);
                        player._instance.coller.GetComponent<Animator>().SetInteger("tyrantmanstate", 1);
                        player._instance.playanim.SetInteger("state", 6);
                        Invoke("backstate", 0.5f);
                        Invoke("backbadmanstate", 0.8f);
                    }
              
                }
            closedialog();
        }
        else if (btntext == "不给钱")
        {
            // Refusing risks a 50% hit for 30 hp; unlike the NPC rob branches, neither outcome
            // opens a result view.
            if (UnityEngine.Random.Range(1, 11) <= 5)
            {
                Audio._instance.PlayAudio(22);
                playgame._instance.addhp(-30);
                player._instance.coller.GetComponent<Animator>().SetInteger("tyrantmanstate", 1);
                player._instance.playanim.SetInteger("state", 6);
                Invoke("backstate", 0.5f);
                Invoke("backbadmanstate", 0.8f);
            }
            closedialog();
        }
    }


    /// <summary>
    /// Invoked 0.5 s after a hit to return the player's animator to state 0.
    /// </summary>
    public void backstate()
    {
        player._instance.playanim.SetInteger("state", 0);
    }

    /// <summary>
    /// Invoked 0.8 s after a hit. GameObject.Find needs the NPC active at this path, and every back
    /// method clears the same "tyrantmanstate" parameter whatever the NPC.
    /// </summary>
    public void backtyrantmanstate()
    {
        GameObject.Find("city/tyrantman").GetComponent<Animator>().SetInteger("tyrantmanstate",0);
    }

    public void backyoungmanstate()
    {
        GameObject.Find("city/youngman").GetComponent<Animator>().SetInteger("tyrantmanstate", 0);
    }

    public void backoldmanstate()
    {
        GameObject.Find("city/oldman").GetComponent<Animator>().SetInteger("tyrantmanstate", 0);
    }

    public void backbadmanstate()
    {
        GameObject.Find("city/badman").GetComponent<Animator>().SetInteger("tyrantmanstate", 0);
    }

    /// <summary>
    /// Wrapper that shows view 2; the hp value is passed on, but showqidao does not read num for
    /// view 2.
    /// </summary>
    public void qidaohp(int hp)
    {
        showqidao(2, hp);
    }
    /// <summary>
    /// Activates qitaopanel and shows only child a of its first three children, hiding the rest, so
    /// the panel needs at least three children. With a outside 0..2, all three stay hidden while
    /// the panel is open. num is an amount for view 0 and an item id for view 1.
    /// </summary>
    public void showqidao(int a,int num)
    {
        Debug.Log("killer DiaLogManager showqidao  ==========");
         qitaopanel.SetActive(true);
        for (int i = 0; i <= 2; i++)
        {
            if (i == a)
            {
                qitaopanel.transform.GetChild(i).gameObject.SetActive(true);
                if(a == 0)
                {
                    // The amount goes into the Text on child 4 of view 0, so the bully's payment
                    // appears as "-50".
                    qitaopanel.transform.GetChild(i).GetChild(4).GetComponent<Text>().text = num.ToString();
                }
                else if(a == 1)
                {
                    ObjectInfo objectinfo = propinfo._instance.GetObjectInfoById(num);
                    print("物品信息-=-=============" + objectinfo.icon_name);
                    // The sprite path is image/ plus the item's icon_name under Resources; if no
                    // sprite exists there, Resources.Load returns null and that null is assigned
                    // to the Image.
                    string path = "image/" + objectinfo.icon_name;
                    print("物品路径=============" + path);
                    Sprite objecticon = Resources.Load(path, typeof(Sprite)) as Sprite;
                    print("图片==========" + objecticon);
                    print("=================="+ qitaopanel.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite);
                    qitaopanel.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite = objecticon;
                    // Only view 1 writes itemid, so after a view 0 or 2 result it still holds the
                    // last item id shown.
                    qitaopanel.GetComponent<qidaopanel>().itemid = num;
                }
            }
            else
            {
                qitaopanel.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

}
