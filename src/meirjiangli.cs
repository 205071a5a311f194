/*
 * Runs the daily-reward button. Start compares today's date, read as a yyyyMMdd integer, with
 * PlayerPrefs "today" and the "meirijiangli" claimed flag, then shows either the claim marker or
 * the tomorrow marker and sets whether the button can be pressed. getjiangli grants item 109 twice
 * directly. doublegetBtn hands this object to UIData with viewstate 8 before requesting an ad, and
 * viewsuccess grants item 109 four times. Both claim paths set the flag to 1 and disable the
 * button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class meirjiangli : MonoBehaviour
{
    public GameObject lingqu; //领取
    public GameObject mingr;//明日

    public GameObject meirpanel;
    public GameObject doublegetpanel;
    public GameObject getsuccesspanel;
    // Start is called before the first frame update

    void Start()
    {
        string[] datestr = DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture).Split(':');
        // The parts are joined without separators, giving an eight-digit string for int.Parse and
        // a whole number that can be compared to the stored day.
        string today = datestr[0] + datestr[1] + datestr[2];

        print("当前日期" + today);
        // A different stored day, including a missing key that reads 0, clears the claimed flag so
        // the reward opens again.
        if (PlayerPrefs.GetInt("today") != int.Parse(today))
        {
            lingqu.SetActive(true);
            mingr.SetActive(false);
            PlayerPrefs.SetInt("meirijiangli", 0);
            transform.GetComponent<Button>().interactable = true;
        }
        else
        {
            // On the same day the flag alone decides: 0 means the reward has not been claimed yet.
            if (PlayerPrefs.GetInt("meirijiangli", 0) == 0)
            {
                lingqu.SetActive(true);
                mingr.SetActive(false);

            }
            else
            {
                lingqu.SetActive(false);
                mingr.SetActive(true);
                transform.GetComponent<Button>().interactable = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

  //  BUTTON 就直接领取物品
    public void getjiangli()
    {
        UIData._Instance.hideAdBN();
        // Writing 1 makes Start show the tomorrow marker again for the rest of the day.
        PlayerPrefs.SetInt("meirijiangli", 1);
        bag._instance.GetId(109, 2);
        lingqu.SetActive(false);
        mingr.SetActive(true);
        meirpanel.SetActive(false);
        transform.GetComponent<Button>().interactable = false;
    }

    public void getjiangli2()
    {
        Debug.Log("killer DailyReward getjiangli2  ==========");
        doublegetpanel.SetActive(true);
    }

    public void doublegetBtn()
    {
        Debug.Log("killer DailyReward doublegetBtn  ==========");
        

        print("看视频");
        UIData._Instance.viewstate = 8;
        UIData._Instance.viewnode = this.gameObject;
        UIData._Instance.ShowAdXX();
    }

    public void viewsuccess()
    {


        UIData._Instance.hideAdBN();
        doublegetpanel.SetActive(false);
        meirpanel.SetActive(false);

        Debug.Log("killer DailyReward viewsuccess  ==========");
        getsuccesspanel.SetActive(true);
        PlayerPrefs.SetInt("meirijiangli", 1);
        // The video path grants 4 of item 109, against 2 from getjiangli.
        bag._instance.GetId(109, 4);
        lingqu.SetActive(false);
        mingr.SetActive(true);
        transform.GetComponent<Button>().interactable = false;
    }

    public void closegetsuccesspane()
    {
        UIData._Instance.hideAdBN();
        getsuccesspanel.SetActive(false);
    }

}
