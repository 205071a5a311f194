/*
 * One grid cell: child 0 holds the item icon, child 1 is hidden when the cover flag applies, and
 * id and zedangimage hold the values that laji and laji2 save. add rolls an item only for a cell
 * that has no sprite yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class lajiGrid : MonoBehaviour
{
    /// <summary>
    /// Stays 0 when a roll gives no item.
    /// </summary>
    public int id=0;
    public int zedangimage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    //创建物体
    public void additem()
    {
        // Range with int arguments excludes the upper bound, so this draws 1 to 10. Values 1 to 9
        // (90%) leave the cell empty and set no icon.
        int dataNumber = UnityEngine.Random.Range(1, 11);
        if (dataNumber <= 9)
        {
            id = 0;
            return;
        }

        // Draws 1 to 110. The table covers every value: 1 to 9 map one each to ids 101 to 109, and
        // 10 to 49 map in blocks of five to ids 110 to 117. Then 50 to 64 give 118, 65 to 84 give
        // 119, 85 to 94 give 120 and 95 to 107 give 121. Finally 108, 109 and 110 give 122, 123
        // and 124.
        int gailv = UnityEngine.Random.Range(1, 111);
        if (gailv == 1)
        {
            id = 101;
            SetIconName(id);
        }
        else if (gailv == 2)
        {
            id = 102;
            SetIconName(id);
        }
        else if (gailv == 3)
        {
            id = 103;
            SetIconName(id);
        }
        else if (gailv == 4)
        {
            id = 104;
            SetIconName(id);
        }
        else if (gailv == 5)
        {
            id = 105;
            SetIconName(id);
        }
        else if (gailv == 6)
        {
            id = 106;
            SetIconName(id);
        }
        else if (gailv == 7)
        {
            id = 107;
            SetIconName(id);
        }
        else if (gailv == 8)
        {
            id = 108;
            SetIconName(id);
        }
        else if (gailv == 9)
        {
            id = 109;
            SetIconName(id);
        }
        else if (gailv >= 10 && gailv < 15)
        {
            id = 110;
            SetIconName(id);
        }
        else if (gailv >= 15 && gailv < 20)
        {
            id = 111;
            SetIconName(id);
        }
        else if (gailv >= 20 && gailv < 25)
        {
            id = 112;
            SetIconName(id);
        }
        else if (gailv >= 25 && gailv < 30)
        {
            id = 113;
            SetIconName(id);
        }
        else if (gailv >= 30 && gailv < 35)
        {
            id = 114;
            SetIconName(id);
        }
        else if (gailv >= 35 && gailv < 40)
        {
            id = 115;
            SetIconName(id);
        }
        else if (gailv >= 40 && gailv < 45)
        {
            id = 116;
            SetIconName(id);
        }
        else if (gailv >= 45 && gailv < 50)
        {
            id = 117;
            SetIconName(id);
        }
        else if (gailv >= 50 && gailv < 65)
        {
            id = 118;
            SetIconName(id);
        }
        else if (gailv >= 65 && gailv < 85)
        {
            // Example: gailv 70 gives 119, the widest band; overall chance is 10% × 20/110 ≈ 1.8%
            // per empty cell.
            id = 119;
            SetIconName(id);
        }
        else if (gailv >= 85 && gailv < 95)
        {
            id = 120;
            SetIconName(id);
        }
        else if (gailv >= 95 && gailv < 108)
        {
            id = 121;

            SetIconName(id);
        }
        else if (gailv == 108)
        {
            id = 122;

            SetIconName(id);
        }
        else if (gailv == 109)
        {
            id = 123;

            SetIconName(id);
        }
        else if (gailv == 110)
        {
            id = 124;
            SetIconName(id);
        }
    }


    /// <summary>
    /// Sets only the icon; callers assign the id field themselves. The sprite path comes from the
    /// icon_name that propinfo returns for this id.
    /// </summary>
    public void SetIconName(int id)
    {
        ObjectInfo oInfo = propinfo._instance.GetObjectInfoById(id);
        Sprite image = Resources.Load("image/" + oInfo.icon_name, typeof(Sprite)) as Sprite;
        transform.GetChild(0).GetComponent<Image>().sprite = image;
    }


    public void closezdimage()
    {
        transform.GetChild(1).gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void add()
    {
        // A null sprite is the test for an empty cell, so cells already marked or restored are
        // never rolled over.
        if (transform.GetChild(0).GetComponent<Image>().sprite == null)
        {
            additem();
        }
    }
}
