/*
 * Loads item definitions in Awake from a comma-separated TextAsset into objectInfoDict, keyed by
 * id, and looks them up by id. Each line holds id, name, description, icon name and type, followed
 * by numbers whose meaning depends on the type. Unknown ids return null.
 */
using System.Collections.Generic;
using UnityEngine;


public class ObjectInfo
{
    public int id;
    public string name;
    public string icon_name;
    public string description;
    public ObjectType type;
    public int hp;
    public int hungry;
    public int thirsty;
    public int price_buy;
    public int price_sell;
    public int weight;
}


public class propinfo : MonoBehaviour
{
    public static propinfo _instance;

    public Dictionary<int, ObjectInfo> objectInfoDict = new Dictionary<int, ObjectInfo>();

    public TextAsset objectsInfoListText;
    // Start is called before the first frame update
    void Awake()
    {
        _instance = this;
        ReadInfo();
    }

    public ObjectInfo GetObjectInfoById(int id)
    {
        ObjectInfo info = null;
        // TryGetValue leaves info null when the id is absent, so callers must check for null.
        objectInfoDict.TryGetValue(id, out info);
        return info;
    }


    private void ReadInfo()
    {
        // Splitting on '\n' leaves any '\r' on the last field, which int.Parse accepts as trailing
        // whitespace. Every line, the last one included, must hold a record, because an empty line
        // fails int.Parse on its id.
        string[] lines = objectsInfoListText.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string[] words = lines[i].Split(',');
            ObjectInfo info = new ObjectInfo();
            info.id = int.Parse(words[0]);
            info.name = words[1];
            info.description = words[2];
            info.icon_name = words[3];
            // A type word outside these three leaves info.type at the enum's default value.
            switch (words[4])
            {
                case "food": info.type = ObjectType.food; break;
                case "lottery": info.type = ObjectType.lottery; break;
                case "waste": info.type = ObjectType.waste; break;
            }

            // Columns after the type: food reads hp, hungry, thirsty, buy price and weight from 5
            // to 9, so "…,food,10,5,0,3,1" gives hp 10, hungry 5, thirsty 0, price 3 and weight 1.
            // Lottery reads buy price and weight, and waste reads sell price and weight, from
            // columns 5 and 6.
            if (info.type == ObjectType.food)
            {
                info.hp = int.Parse(words[5]);
                info.hungry = int.Parse(words[6]);
                info.thirsty = int.Parse(words[7]);
                info.price_buy = int.Parse(words[8]);
                info.weight = int.Parse(words[9]);
            }
            else if (info.type == ObjectType.lottery)
            {
                info.price_buy = int.Parse(words[5]);
                info.weight = int.Parse(words[6]);
            }
            else if (info.type == ObjectType.waste)
            {
                info.price_sell = int.Parse(words[5]);
                info.weight = int.Parse(words[6]);
            }

            // Dictionary.Add throws on a repeated id, which stops the load at that line.
            objectInfoDict.Add(info.id, info);
        }
    }

  

    
}
