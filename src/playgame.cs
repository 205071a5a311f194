/*
 * Keeps the player's hp, hungry, water and money, loads them from PlayerPrefs in Start and writes
 * each one back whenever it changes. Update calls reduce, which lowers hungry and water by 1 every
 * 5 seconds; once one of them is at 0, each further drop costs 1 hp. The add methods show a
 * floating signed number for 2 seconds, clamp the value to 0..100 and open a panel at exactly 100
 * or 50. When hp reaches 0, death state 7 plays and the GameOver scene loads after 2 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 游戏控制
/// </summary>
public class playgame : MonoBehaviour
{
    public static playgame _instance;



    [Header("city容器")]
    public GameObject city;



    [Header("现出钱")]
    public int money;

    //减少几次hp的时间
    public float time;


    [Header("hp显示框")]
    public GameObject hpimage;
    [Header("hp文本")]
    public Text hptext;
    [Header("饥饿文本")]
    public Text hungrytext;
    [Header("水分文本")]
    public Text watertext;
    [Header("金钱文本")]
    public Text moneytext;

    void Start()
    {
        Debug.Log("killer playgame Start  ==========");
       
        // Start runs after Awake, so the saved values replace the field initialisers, with 100 and
        // 0 as defaults when nothing is saved.
        money = PlayerPrefs.GetInt("money", 0);
        hp = PlayerPrefs.GetInt("hp", 100);
        hungry = PlayerPrefs.GetInt("hungry", 100);
        water = PlayerPrefs.GetInt("water", 100);
    }

    private void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        reduce();
    }




    //减少数据值
    private void reduce()
    {
        // The timer is reset to 0 rather than reduced by 5, so any overshoot past 5 s (for example
        // 5.02) is dropped.
        time += Time.deltaTime;

        if (time >= 5.0f)
        {
            addhungry(-1);

            addwater(-1);

            time = 0;


        }

    }



    public Animator animator;


    //增加hp
    public void addhp(int num)
    {

        int lasthp = hp;
        hp = hp + num;
        showhptext(num);

        // Any drop in hp flashes hpimage for one second.
        if (hp < lasthp)
        {
            print("显示");
            hpimage.SetActive(true);
            Invoke("closehpimage", 1.0f);
        }

        // The checks run in order: at most 0, at least 100, exactly 50. So 52 - 2 = 50 opens
        // hp50panel and an inner ad, but 60 - 15 = 45 skips 50 and opens nothing.
        if (hp <= 0)
        {
            hp = 0;
      
            Audio._instance.PlayAudio(28);
            animator.SetInteger("state", 7);

            //转换游戏场景
            print("游戏结束");
            Invoke("GameOver", 2.0f);
        }
        else if (hp >= 100)
        {   
            // Values over the cap are clamped, so 95 + 10 gives 105 and is stored as 100; every
            // later call made at full hp opens hp100panel again.
            hp = 100;
            Debug.Log("killer hp 100  ==========");
            hp100panel.SetActive(true);
        }
        else if (hp == 50)
        {
            Debug.Log("killer hp 50 不足 ==========");
            MyAdvertisementManager.OnShowInnerAds(10);
            hp50panel.SetActive(true);
        }

        PlayerPrefs.SetInt("hp", hp);
    }

    

    void closehpimage()
    {
        hpimage.SetActive(false);
    }



    //增加饥饿
    public void addhungry(int num)
    {
        hungry = hungry + num;

        showhungrytext(num);

        // With both hungry and water at 0, each reduce tick costs 2 hp, so a full 100 hp drains in
        // 50 ticks, which is 250 s.
        if (hungry <= 0)
        {
            hungry = 0;
            addhp(-1);
            Audio._instance.PlayAudio(33);
        }
        else if (hungry >= 100)
        {
            Debug.Log("killer playgame hungry 100  ==========");
            hungry100panel.SetActive(true);
            hungry = 100;
        }
        else if (hungry == 50)
        {
            Debug.Log("killer playgame hungry 50 不足 ==========");
            MyAdvertisementManager.OnShowInnerAds(10);
            hungry50panel.SetActive(true);
        }

        PlayerPrefs.SetInt("hungry", hungry);
    }

    //增加渴水
    public void addwater(int num)
    {
        water = water + num;

        showwatertext(num);

        if (water <= 0)
        {

            water = 0;
            addhp(-1);
            Audio._instance.PlayAudio(33);
        }
        else if (water >= 100)
        {
            water = 100;
            Debug.Log("killer water hungry 100  ==========");
            water100panel.SetActive(true);
        }
        else if (water == 50)
        {
            Debug.Log("killer water hungry 50不足  ==========");
            MyAdvertisementManager.OnShowInnerAds(10);
            water50panel.SetActive(true);
        }

        PlayerPrefs.SetInt("water", water);
    }

    //增加金钱
    public void addmoney(int num)
    {

        // The stored money is re-read first, so changes written to PlayerPrefs elsewhere are not
        // lost; the field is only a copy.
        money = PlayerPrefs.GetInt("money", 0);

        money += num;
        showmoneytext(num);
        bag._instance.showmoney();
        PlayerPrefs.SetInt("money", money);
    }


    public void showmoneytext(int num)
    {
        if (num > 0)
        {
            // Only positive amounts get a plus sign; 0 shows as "0".
            moneytext.text = "+" + num;;
        }
        else
        {
            moneytext.text =num.ToString();
        }
        moneytext.gameObject.SetActive(true);
        Invoke("closemoneytext", 2.0f);
    }


    public void closemoneytext()
    {
        moneytext.gameObject.SetActive(false);
    }

    //游戏结束  转换场景
    public void GameOver()
    {
        Debug.Log("killer playgame GameOver 死亡 ==========");
        MyAdvertisementManager.OnShowInnerAds(10);
        SceneManager.LoadScene("GameOver");
    }

    //hpText show
    public void showhptext(int num)
    {
        // A change of 0 counts as a loss here: the text turns red and clip 34 plays.
        if (num > 0)
        {
            hptext.text = "+" + num;
            hptext.color = Color.green;
        }
        else
        {
            hptext.text = num.ToString();
            hptext.color = Color.red;
            Audio._instance.PlayAudio(34);
        }
        hptext.gameObject.SetActive(true);
        // A new call within 2 s does not cancel the earlier Invoke, so the text can hide less than
        // 2 s after the latest change.
        Invoke("closehptext", 2.0f);
    }

    public void closehptext()
    {
        hptext.gameObject.SetActive(false);
    }


    //showhungrytext show
    public void showhungrytext(int num)
    {
        if (num > 0)
        {
            hungrytext.text = "+" + num;
            hungrytext.color = Color.green;
        }
        else
        {
            hungrytext.text = num.ToString();
            hungrytext .color = Color.red;
        }
        hungrytext.gameObject.SetActive(true);
        Invoke("closehungrytext", 2.0f);
    }

    public void closehungrytext()
    {
        hungrytext.gameObject.SetActive(false);
    }

    //showwatertext show
    public void showwatertext(int num)
    {
        if (num > 0)
        {
            watertext.text = "+" + num;
            watertext.color = Color.green;
        }
        else
        {
            watertext.text = num.ToString();
            watertext.color = Color.red;
        }
        watertext.gameObject.SetActive(true);
        Invoke("closewatertext", 2.0f);
    }
    public void closewatertext()
    {
        watertext.gameObject.SetActive(false);
    }

    public void showad()
    {
        UIData._Instance.ShowAd("show");
    }


    public void hidebanner()
    {
        UIData._Instance.hideAdBN();
    }

    /// <summary>
    /// The parameter hides Component.gameObject, so the panel passed in is hidden and not this
    /// object.
    /// </summary>
    public void closepanel(GameObject gameObject)
    {
        UIData._Instance.hideAdBN();
        gameObject.SetActive(false);
    }

    public int hp = 100;
    public int hungry = 100;
    public int water = 100;

    public GameObject gameover;


    public GameObject hp50panel;
    public GameObject hp100panel;

    public GameObject hungry50panel;
    public GameObject hungry100panel;

    public GameObject water50panel;
    public GameObject water100panel;
}
