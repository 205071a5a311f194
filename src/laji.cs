/*
 * Runs a 32-cell grid whose contents persist in PlayerPrefs under the tag of
 * player._instance.coller. A stored value of "0" means a fresh grid: three distinct cells get the
 * image/5 sprite, and 0.2 s later every lajiGrid still without a sprite rolls an item. Any other
 * stored value is parsed back by showoldlaji. closelaji writes the grid back and destroys this
 * object. viewsuccess resets the key to "0" and puts a new laji1 prefab in its place, and that
 * prefab then starts a fresh grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class laji : MonoBehaviour
{
    public GameObject gridList;
    public List<lajiGrid> itemGridList = new List<lajiGrid>();
    public List<int> mNumberList = new List<int>();
    private int drawnCell;
    public Text currxj;

    public string lajixiangdata1 = "";
    public string lajixiangdata2 = "";

    private void Start()
    {
        if(PlayerPrefs.GetString(player._instance.coller.tag) != "0")
        {
            showoldlaji();
            
        }
        else
        {
            checkNumber();
            // createitem must run after checkNumber, because add only fills cells whose sprite is
            // null; the three marked cells are therefore skipped.
            Invoke("createitem", 0.2f);
        }
        
    }

    public void createitem()
    {
        foreach (lajiGrid item in itemGridList)
        {
            item.add();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showoldlaji()
    {
        
        // The stored layout is ids, '|', cover flags, '|', then the currxj text. Both lists end
        // with a comma, so each split gives 33 entries and only the first 32 are read. Example:
        // "5,0,…|1,0,…|3" marks cell 0 and hides its child 1.
        string[] lajidata = PlayerPrefs.GetString(player._instance.coller.tag).Split('|');
        string[] ids =lajidata[0].Split(',');
        string[] covers=lajidata[1].Split(',');
        for (int i = 0; i < 32; i++)
        {
            print(i);
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                // Id 5 only restores the marked sprite; the cell's id field is not assigned here.
                if(id==5)
                {
                    Sprite image = Resources.Load("image/5", typeof(Sprite)) as Sprite;
                    itemGridList[i].transform.GetChild(0).GetComponent<Image>().sprite = image;
                }
                else
                {
                    itemGridList[i].SetIconName(id);
                    itemGridList[i].id = id;
                }
            }
            
            int cover = int.Parse(covers[i]);
            if(cover==1)
            {
                itemGridList[i].closezdimage();
            }
            itemGridList[i].zedangimage = cover;
        }
        currxj.text=lajidata[2];

    }

    public void checkNumber()
    {
        
        // Draws cells from 0 to 31 until three distinct ones are held; a duplicate draw is
        // discarded and drawn again.
        while (mNumberList.Count < 3)
        {
            
            rangeNumber();
            if (!mNumberList.Contains(drawnCell))
            {
                mNumberList.Add(drawnCell);
                print(drawnCell);
                Sprite image = Resources.Load("image/5", typeof(Sprite)) as Sprite;
                gridList.transform.GetChild(drawnCell).transform.GetChild(0).GetComponent<Image>().sprite = image;
            }
        }
    }
    public void rangeNumber()
    {
        drawnCell = UnityEngine.Random.Range(0, 32);
    }

    public void closelaji()
    {
        UIData._Instance.hideAdBN();
        Sprite image = Resources.Load("image/5", typeof(Sprite)) as Sprite;
        foreach (lajiGrid item in itemGridList)
        {
            // A cell counts as marked when its sprite is the object loaded from image/5, and it is
            // saved as 5. Every other cell saves its id field.
            if (item.transform.GetChild(0).GetComponent<Image>().sprite == image)
            {
                lajixiangdata1 = lajixiangdata1 + "5" + ",";
                lajixiangdata2=lajixiangdata2+item.zedangimage + ",";
            }
            else
            {
                lajixiangdata1 = lajixiangdata1+item.id + ",";
                lajixiangdata2 = lajixiangdata2 + item.zedangimage + ",";
            }
            
        }

        // The fields start empty and are only appended to, and the object is destroyed right after
        // this save.
        string totaldata=lajixiangdata1+"|"+lajixiangdata2+"|"+currxj.text;
        print(totaldata);
        PlayerPrefs.SetString(player._instance.coller.tag, totaldata);
        Destroy(this.transform.gameObject);



        
        
    }

    public void shuaxin()//视频确认
    {
        UIData._Instance.viewstate = 2;
        UIData._Instance.ShowAdXX();
    }
    
    public void viewsuccess()//视频开启成功
    {
        // Setting the key to "0" before the new prefab starts makes that prefab's Start take the
        // fresh-grid branch.
        PlayerPrefs.SetString(player._instance.coller.tag, "0");
        GameObject lajiObj = (GameObject)Instantiate(Resources.Load("laji1", typeof(GameObject)));
        GameObject canvasObj = GameObject.Find("Canvas");
        lajiObj.transform.SetParent(canvasObj.transform);
        lajiObj.transform.localPosition = Vector3.zero;
        Destroy(this.transform.gameObject);
        

    }
}
