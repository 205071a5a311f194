/*
 * Handles the buttons of a reward panel that offers money or an item, each in a plain and a
 * doubled form, plus a retry. Plain claims grant the reward at once and deactivate the panel.
 * Doubled claims and the retry only store a viewstate code and this panel in UIData and then call
 * ShowAdXX; the matching ...success methods do the granting and closing. Most handlers call
 * hideAdBN first.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class qidaopanel : MonoBehaviour {
    public GameObject moneynum;
    public GameObject item;
    public int itemid;
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void likai()
    {
        UIData._Instance.hideAdBN();
        gameObject.SetActive(false);
    }
    public void zaiciqidao()
    {
        // The dialog manager is looked up by object name on every click, so the scene needs an
        // object named exactly DialogManager that carries a DiaLogManager.
        GameObject.Find("DialogManager").GetComponent<DiaLogManager>().shuaxin();
    }
    public void getmoney()
    {
        UIData._Instance.hideAdBN();
        // The amount is read back from the displayed text, so that text must be a plain integer;
        // int.Parse throws otherwise, and the panel then stays open without granting anything.
        int pnum = int.Parse(moneynum.GetComponent<Text>().text);
        playgame._instance.addmoney(pnum);
        gameObject.SetActive(false);

    }
    public void get2money()
    {
        UIData._Instance.hideAdBN();

        // Code 9 marks a doubled money claim; getitem2 uses 10 and againqitao uses 11, each with
        // this panel as viewnode.
        UIData._Instance.viewstate = 9;

        UIData._Instance.viewnode = gameObject;
        UIData._Instance.ShowAdXX();
    }
    public void viewmoneysuccess()
    {
        UIData._Instance.hideAdBN();
        // The same parse as getmoney, doubled: a label of "50" grants 100.
        int pnum = int.Parse(moneynum.GetComponent<Text>().text) * 2;
        playgame._instance.addmoney(pnum);
        gameObject.SetActive(false);
    }
    public void getitem()
    {
        UIData._Instance.hideAdBN();
        bag._instance.GetId(itemid, 1);
        gameObject.SetActive(false);

    }
    public void getitem2()
    {
        UIData._Instance.viewstate = 10;

        UIData._Instance.viewnode = gameObject;
        UIData._Instance.ShowAdXX();
    }
    public void viewitemsuccess()
    {
        UIData._Instance.hideAdBN();
        // The same item as getitem, with a count of 2 instead of 1.
        bag._instance.GetId(itemid, 2);
        gameObject.SetActive(false);
    }
    public void againqitao()
    {
        UIData._Instance.viewstate = 11;

        UIData._Instance.viewnode = gameObject;
        UIData._Instance.ShowAdXX();
    }
    public void againsuccess()
    {
        UIData._Instance.hideAdBN();
        // Sets the state flag of the character whose tag matches the player's coller. The tags are
        // all distinct, so at most one flag changes, and an unlisted tag changes none before the
        // dialog is shown again.
        if (player._instance.coller.tag == "gentleman")

        {
            DiaLogManager._instance.gentlemanstate = true;
        }
        if (player._instance.coller.tag == "tyrantman")
        {
            DiaLogManager._instance.tyrantmanstate = true;
        }
        if (player._instance.coller.tag == "oldman")
        {
            DiaLogManager._instance.oldmanstate = true;
        }
        if (player._instance.coller.tag == "youngman")
        {
            DiaLogManager._instance.youngmanstate = true;
        }
        if (player._instance.coller.tag == "youngwoman")
        {
            DiaLogManager._instance.youngwomanstate = true;
        }
        if (player._instance.coller.tag == "workman")
        {
            DiaLogManager._instance.workmanstate = true;
        }
        if (player._instance.coller.tag == "beautywoman")
        {
            DiaLogManager._instance.beautywomanstate = true;
        }
        gameObject.SetActive(false);
        DiaLogManager._instance.showdialog();
    }
}
