/*
 * Runs the same save-backed grid as laji, but with 12 cells and one marked cell. The grid is
 * stored under the tag of player._instance.coller. "0" starts a fresh grid, where one random cell
 * gets image/5 and the unfilled cells roll items after 0.2 s; any other value is restored by
 * showoldlaji. closelaji saves the grid and destroys this object. viewsuccess resets the key and
 * puts a new laji2 prefab in place, so that prefab begins fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class laji2 : MonoBehaviour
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
            // Runs after checkNumber, so the one marked cell already has a sprite and add leaves
            // it alone.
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
        
        // Same "ids|flags|text" layout as laji, with one entry for each of the 12 cells.
        string[] lajidata = PlayerPrefs.GetString(player._instance.coller.tag).Split('|');
        string[] ids =lajidata[0].Split(',');
        string[] covers=lajidata[1].Split(',');
        currxj.text=lajidata[2];
        // The trailing commas give 13 entries per list; only the first 12 are read. currxj is
        // restored before the loop runs.
        for (int i = 0; i < 12; i++)
        {
            
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                // Id 5 restores only the marked sprite and does not assign the cell's id.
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
            // Cover flag 1 hides the cell's child 1. The flag is kept either way, so closelaji
            // writes it back unchanged.
            itemGridList[i].zedangimage = cover;
        }


        

    }

    public void closelaji()
    {
        UIData._Instance.hideAdBN();
        Sprite image = Resources.Load("image/5", typeof(Sprite)) as Sprite;
        foreach (lajiGrid item in itemGridList)
        {
            // Cells showing the loaded image/5 sprite are saved as 5; the rest save their id
            // field.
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

        // Builds "ids|flags|text" in the format showoldlaji reads, then saves it under the
        // collider's tag before the object is destroyed.
        string totaldata=lajixiangdata1+"|"+lajixiangdata2+"|"+currxj.text;
        print(totaldata);
        PlayerPrefs.SetString(player._instance.coller.tag, totaldata);
        Destroy(this.transform.gameObject);



        
        
    }


    public void checkNumber()
    {
        // Loops until one cell is chosen, so the first draw always succeeds.
        while (mNumberList.Count < 1)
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
        // Draws cells 0 to 11, matching the 12 grid cells.
        drawnCell = UnityEngine.Random.Range(0, 12);
    }

    public void shuaxin()
    {
        // viewstate 3 is set before ShowAdXX; laji uses 2 for the same call.
        UIData._Instance.viewstate = 3;
        UIData._Instance.ShowAdXX();
        
    }

    public void viewsuccess()
    {
        // The "0" reset makes the new prefab's Start generate a fresh grid.
        PlayerPrefs.SetString(player._instance.coller.tag, "0");
        GameObject lajiObj = (GameObject)Instantiate(Resources.Load("laji2", typeof(GameObject)));
        GameObject canvasObj = GameObject.Find("Canvas");
        lajiObj.transform.SetParent(canvasObj.transform);
        lajiObj.transform.localPosition = Vector3.zero;
        Destroy(this.transform.gameObject);
    }
}
