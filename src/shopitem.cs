/*
 * Runs one shop row. itemnum holds the chosen quantity, changed with the up and down buttons;
 * itemmoney holds the unit price; and the name of the item object is the item id. buy charges
 * price times quantity through playgame.addmoney when the stored money covers it, adds the items
 * through bag.GetId and resets the quantity to 1; otherwise it shows tishi for one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopitem : MonoBehaviour
{
    public Text itemnum;
    public Text itemmoney;

    public GameObject item;

    public GameObject tishi;

    public GameObject successtxt;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void upclick()
    {
        int i = int.Parse(itemnum.text);
        i = i + 1;
        itemnum.text = i.ToString();
    }

    //buyItem
    public void buy()
    {
        // For example, a price of 15 and a quantity of 3 give 45, so with 40 stored the purchase
        // is refused.
        int total = int.Parse(itemmoney.text) * int.Parse(itemnum.text);
        int money = PlayerPrefs.GetInt("money", 0);
        // A quantity of 0 gives a total of 0, which always passes and calls GetId with 0.
        if (total <= money)
        {
            Audio._instance.PlayAudio(20);
            playgame._instance.addmoney(-total);
            // The item object's name must parse as an integer id.
            int id = int.Parse(item.name);
            bag._instance.GetId(id, int.Parse(itemnum.text));
            successtxt.SetActive(true);
            Invoke("hidesuccesstxt", 1.0f);
            itemnum.text = "1";
        }
        else
        {
            tishi.SetActive(true);
            Invoke("hidetishi", 1.0f);
        }
    }

    public void hidetishi()
    {
        tishi.SetActive(false);
    }

    public void hidesuccesstxt()
    {
        successtxt.SetActive(false);
    }

    public void downclick()
    {
        int i = int.Parse(itemnum.text);
        i = i - 1;
        // The quantity stops at 0 on the way down, while upclick has no upper limit.
        if (i <= 0)
        {
            i = 0;
        }
        itemnum.text = i.ToString();

    }
}
