/*
 * Holds the bag as item id to count, loaded from PlayerPrefs in Awake and written back after every
 * change. Each save also redraws the weight and the list. GetId adds items, eat removes one food
 * and passes its hp, hungry and thirsty values to playgame, and sellwaste turns all waste into
 * money through playgame.addmoney. Item facts come from propinfo._instance whenever the bag holds
 * anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's bag. Its contents live in PlayerPrefs "bagdata" as "id:count" pairs joined by ',',
/// or "0" when empty, so the save slot carries them.
/// </summary>
public class bag : MonoBehaviour
{
    public static bag _instance;
    public Text weightnum;
    public Text moneynum;
    public Text itemlist;
    /// <summary>
    /// Sorted by id, so both the saved string and the shown list run in ascending id order: ids 12
    /// and 3 save as "3:1,12:2".
    /// </summary>
    public SortedDictionary<int, int> items = new SortedDictionary<int, int>();

    void Awake()
    {
        _instance = this;
        string data = PlayerPrefs.GetString("bagdata", "0");
        // Both "0" and the empty string mean an empty bag.
        if (data == "0" || data == "")
        {
            return;
        }
        foreach (string pair in data.Split(','))
        {
            string[] p = pair.Split(':');
            // If an id appears twice, the later pair overwrites the earlier one.
            items[int.Parse(p[0])] = int.Parse(p[1]);
        }
    }

    void Start()
    {
        show();
    }

    // The money is re-read each frame, as the shop does: addmoney calls showmoney before it
    // stores the new sum.
    void Update()
    {
        showmoney();
    }

    //获得物品
    public void GetId(int id, int count)
    {
        // A zero or negative count changes nothing and saves nothing.
        if (count <= 0)
        {
            return;
        }
        int had;
        // A new id leaves had at 0; holding 2 and adding 3 stores 5.
        items.TryGetValue(id, out had);
        items[id] = had + count;
        save();
    }

    //出售废品
    public void sellwaste()
    {
        int total = 0;
        // Keys are copied first, because removing from the dictionary while enumerating it would
        // throw.
        foreach (int id in new List<int>(items.Keys))
        {
            ObjectInfo info = propinfo._instance.GetObjectInfoById(id);
            if (info.type == ObjectType.waste)
            {
                // Selling 4 of an item with price_sell 5 adds 20.
                total += info.price_sell * items[id];
                items.Remove(id);
            }
        }
        // The bag is saved even when nothing sold; money is added only when the total is above 0.
        save();
        if (total > 0)
        {
            playgame._instance.addmoney(total);
        }
    }

    //吃东西
    public void eat(int id)
    {
        int had;
        if (!items.TryGetValue(id, out had))
        {
            return;
        }
        ObjectInfo info = propinfo._instance.GetObjectInfoById(id);
        if (info.type != ObjectType.food)
        {
            return;
        }
        // The last item is removed outright, so no id is ever kept with a count of 0.
        if (had == 1)
        {
            items.Remove(id);
        }
        else
        {
            items[id] = had - 1;
        }
        save();
        // Each stat is passed to playgame only when it is non-zero.
        if (info.hp != 0)
        {
            playgame._instance.addhp(info.hp);
        }
        if (info.hungry != 0)
        {
            playgame._instance.addhungry(info.hungry);
        }
        if (info.thirsty != 0)
        {
            playgame._instance.addwater(info.thirsty);
        }
    }

    public void showmoney()
    {
        moneynum.text = PlayerPrefs.GetInt("money", 0).ToString();
    }

    void save()
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<int, int> item in items)
        {
            pairs.Add(item.Key + ":" + item.Value);
        }
        // An empty bag saves as "0", the value Awake treats as empty.
        PlayerPrefs.SetString("bagdata", pairs.Count == 0 ? "0" : string.Join(",", pairs));
        show();
    }

    // The weight stays a plain integer: MoveBtn parses it.
    void show()
    {
        int weight = 0;
        List<string> list = new List<string>();
        foreach (KeyValuePair<int, int> item in items)
        {
            ObjectInfo info = propinfo._instance.GetObjectInfoById(item.Key);
            weight += info.weight * item.Value;
            list.Add(info.name + " x" + item.Value);
        }
        weightnum.text = weight.ToString();
        itemlist.text = string.Join("\n", list);
    }
}
