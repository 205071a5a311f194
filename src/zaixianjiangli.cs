/*
 * Runs a daily chain of four online rewards, each unlocked by a countdown. The stage (1 to 5) is
 * kept in the PlayerPrefs key "zaixianjiangli", and the sprite on image mirrors it. Start restores
 * the stage and the UI, resetting to stage 1 when the stored day differs from today, and then
 * starts CountDown. When the countdown reaches zero the button is enabled. A claim, through lingqu
 * for one item or viewsuccess for two after the ad flow set up by lingqu2, grants the item,
 * advances the stage and restarts a 300-second countdown. Stage 5 means everything has been
 * claimed for the day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class zaixianjiangli : MonoBehaviour {
    public GameObject image;
    public Text daojishi;
    public GameObject lingqutxt;
    public GameObject mingrtxt;
    public Sprite jiangli1;
    public Sprite jiangli2;
    public Sprite jiangli3;
    public Sprite jiangli4;
    public GameObject zaixianpanel;
    public GameObject zaixianitem;
    /// <summary>
    /// Seconds left in the current countdown. The first reward of a session waits 10 seconds and
    /// later ones wait 300.
    /// </summary>
    float   time = 10;
    public GameObject tommorpanel;
    // Use this for initialization
    void Start () {
        // Formatting with ':' and splitting on it yields year, month and day. Joined, they give an
        // 8-digit yyyyMMdd number that can be compared with the stored integer "today".
        string[] datestr = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture).Split(':');

        string today = datestr[0] + datestr[1] + datestr[2];
        print("当前日期" + today);
        print("在想奖励=====" + PlayerPrefs.GetInt("zaixianjiangli"));
        // A different stored day restarts the chain at stage 1. This method only reads "today" and
        // does not write it.
        if (PlayerPrefs.GetInt("today") != int.Parse(today))
        {
             
            PlayerPrefs.SetInt("zaixianjiangli", 1);
            image.GetComponent<Image>().sprite = jiangli1;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else
        if (PlayerPrefs.GetInt("zaixianjiangli", 1) == 1)
        {
            // Stages 1 to 4 all show their own sprite, keep the button disabled and show the
            // countdown text until CountDown finishes.
            image.GetComponent<Image>().sprite = jiangli1;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else
        if (PlayerPrefs.GetInt("zaixianjiangli", 1) == 2)
        {
            image.GetComponent<Image>().sprite = jiangli2;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else 
        if (PlayerPrefs.GetInt("zaixianjiangli",1) == 3)
        {
            image.GetComponent<Image>().sprite = jiangli3;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else
        if (PlayerPrefs.GetInt("zaixianjiangli", 1) == 4)
        {
            image.GetComponent<Image>().sprite = jiangli4;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else
        if (PlayerPrefs.GetInt("zaixianjiangli", 1) == 5)
        {
            // Stage 5 reuses the fourth sprite, hides the countdown and shows the mingrtxt label.
            // A stored value outside 1–5 matches no branch and leaves the UI as set in the scene.
            image.GetComponent<Image>().sprite = jiangli4;
            daojishi.gameObject.SetActive(false);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(true);
            GetComponent<Button>().interactable = true;
        }
        // This runs for every stage, but CountDown itself does nothing at stage 5.
        StartCoroutine(CountDown());
	}
    IEnumerator CountDown()
    {
        if (PlayerPrefs.GetInt("zaixianjiangli", 1) != 5)
        {
            // The loop ticks once per second. Because time starts as a whole number and drops by
            // exactly 1, it lands on exactly 0 and the equality check below fires.
            while (time > 0)
            {



                yield return new WaitForSeconds(1);
                time--;
                // Shows minutes and seconds with two digits each. For example, 299 becomes "04:59"
                // and 9 becomes "00:09".
                daojishi.text = string.Format("{0:00}:{1:00}", (int)(time / 60), (int)(time % 60));
                // At zero the button is enabled and the "claim" label replaces the countdown.
                if (time == 0)
                {
                    transform.GetComponent<Button>().interactable = true;
                    daojishi.gameObject.SetActive(false);
                    lingqutxt.SetActive(true);
                    mingrtxt.SetActive(false);
                }


            }
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void lingqu()
    {
        UIData._Instance.hideAdBN();

        // The current stage is read from the sprite being shown, not from PlayerPrefs. Stage n
        // grants item 102, 106, 107 or 109 for stages 1 to 4, sets the stored stage to n+1 and
        // moves the sprite on.
        if (image.GetComponent<Image>().sprite == jiangli1)
        {
            bag._instance.GetId(102, 1);
            PlayerPrefs.SetInt("zaixianjiangli", 2);
            image.GetComponent<Image>().sprite = jiangli2;
            // Later rewards wait five minutes. The previous countdown has already finished, since
            // the button is only enabled at zero.
            time = 300;
            StartCoroutine(CountDown());
           
            transform.GetComponent<Button>().interactable = false;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);
        }
        else if (image.GetComponent<Image>().sprite == jiangli2)
        {
            bag._instance.GetId(106, 1);
            PlayerPrefs.SetInt("zaixianjiangli", 3);
            image.GetComponent<Image>().sprite = jiangli3;
            time = 300;
            StartCoroutine(CountDown());
            transform.GetComponent<Button>().interactable = false;
          
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);
        }
        else if (image.GetComponent<Image>().sprite == jiangli3)
        {
            bag._instance.GetId(107, 1);
            PlayerPrefs.SetInt("zaixianjiangli", 4);
            image.GetComponent<Image>().sprite = jiangli4;
            time = 300;
            StartCoroutine(CountDown());
            transform.GetComponent<Button>().interactable = false;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);

        }
       else if (image.GetComponent<Image>().sprite == jiangli4)
        {
            //拿最后一个奖励
            bag._instance.GetId(109, 1);
            // The last claim sets stage 5. The button stays enabled and the mingrtxt label is
            // shown in place of a countdown.
            PlayerPrefs.SetInt("zaixianjiangli", 5);
            transform.GetComponent<Button>().interactable = true;
            daojishi.gameObject.SetActive(false);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(true);
            zaixianpanel.SetActive(false);
        }



    }

    //双倍奖励
    public void lingqu2()
    {
        print("看视频双倍领取");
        // Code 7 with this object as viewnode marks a doubled online-reward claim for ShowAdXX.
        UIData._Instance.viewstate = 7;

        UIData._Instance.viewnode = gameObject;
        UIData._Instance.ShowAdXX();
        

    }
 
    //双倍成功
    public void viewsuccess()
    {
        UIData._Instance.hideAdBN();

        // Same stage logic as lingqu, but each item is granted with a count of 2.
        if (image.GetComponent<Image>().sprite == jiangli1)
        {
            bag._instance.GetId(102, 2);
            PlayerPrefs.SetInt("zaixianjiangli", 2);
            image.GetComponent<Image>().sprite = jiangli2;
            time = 300;
            StartCoroutine(CountDown());
          
            transform.GetComponent<Button>().interactable = false;
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);

        }
        else if (image.GetComponent<Image>().sprite == jiangli2)
        {
            bag._instance.GetId(106, 2);
            PlayerPrefs.SetInt("zaixianjiangli", 3);
            image.GetComponent<Image>().sprite = jiangli3;
            time = 300;
            StartCoroutine(CountDown());
            transform.GetComponent<Button>().interactable = false;
           
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);
        }
        else if (image.GetComponent<Image>().sprite == jiangli3)
        {
            bag._instance.GetId(107, 2);
            PlayerPrefs.SetInt("zaixianjiangli", 4);
            image.GetComponent<Image>().sprite = jiangli4;
            time = 300;
            StartCoroutine(CountDown());
            transform.GetComponent<Button>().interactable = false;
          
            daojishi.gameObject.SetActive(true);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(false);
            zaixianpanel.SetActive(false);

        }
        else if (image.GetComponent<Image>().sprite == jiangli4)
        {
            //拿最后一个奖励
            bag._instance.GetId(109, 2);
            PlayerPrefs.SetInt("zaixianjiangli", 5);
            transform.GetComponent<Button>().interactable = true;
            daojishi.gameObject.SetActive(false);
            lingqutxt.SetActive(false);
            mingrtxt.SetActive(true);
            zaixianpanel.SetActive(false);
        }
    }
    //有没有倒计时
    public void showzaixianpanel()
    {
        // Before stage 5, this opens the claim panel and copies the current reward sprite into it.
        // At stage 5 it shows tommorpanel instead.
        if(PlayerPrefs.GetInt("zaixianjiangli", 1) != 5)
        {
            zaixianpanel.SetActive(true);
            zaixianitem.GetComponent<Image>().sprite = image.GetComponent<Image>().sprite;
        }else
        {
            Debug.Log("killer showzaixianpanel showzaixianpanel  ==========");
            tommorpanel.SetActive(true);
        }
      
    }
    //关闭
    public void closePanel(GameObject obj)
    {
        UIData._Instance.hideAdBN();
        obj.SetActive(false);
    }
}
