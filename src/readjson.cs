/*
 * Keeps three save slots as DayRangeMessage records. Start sets the slot file paths under
 * Application.dataPath/Resources and fills dayrangeMessagetemp1 to 3. ReadJson reloads all three
 * from the Resources text assets data1 to data3. deljson builds a default record and writes it to
 * the path for the slot number stored in PlayerPrefs "data". _instance is set in Awake for other
 * scripts to use.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class readjson : MonoBehaviour
{
    public static readjson _instance;

    /// <summary>
    /// These paths are set only in Start, so deljson depends on Start having run first.
    /// </summary>
    string JsonPath1;
    string JsonPath2;
    string JsonPath3;

    DayRangeMessage dayrangeMessage;

    public DayRangeMessage dayrangeMessagetemp1;
    public DayRangeMessage dayrangeMessagetemp2;
    public DayRangeMessage dayrangeMessagetemp3;



    private void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        // deljson writes the slot files that ReadJson loads.
        JsonPath1 = Application.dataPath + "/Resources/data1.json";
        JsonPath2 = Application.dataPath + "/Resources/data2.json";
        JsonPath3 = Application.dataPath + "/Resources/data3.json";



        // Slot 1 comes from the snapshot that jsonsave writes, when there is one, else from
        // Resources; slots 2 and 3 come from Resources while the data folder has no such file.
        string snapshot = Application.persistentDataPath + "/data1.Json";
        if (File.Exists(snapshot))
        {
            // The reader is closed before the next load, which releases the file handle.
            StreamReader reader1 = new StreamReader(snapshot);
            dayrangeMessagetemp1 = JsonUtility.FromJson<DayRangeMessage>(reader1.ReadToEnd());
            reader1.Close();
            reader1.Dispose();

        }
        else 
        {
            TextAsset textAs = Resources.Load<TextAsset>("data1");
            dayrangeMessagetemp1 = JsonUtility.FromJson<DayRangeMessage>(textAs.text);
        }


        // When the file exists, this slot is not assigned here and keeps the value the inspector
        // serialized.
        if (!File.Exists(Application.persistentDataPath + "/data2.Json"))
        {
            TextAsset textAs = Resources.Load<TextAsset>("data2");
            dayrangeMessagetemp2 = JsonUtility.FromJson<DayRangeMessage>(textAs.text);
        }
        if (!File.Exists(Application.persistentDataPath + "/data3.Json"))
        {
            TextAsset textAs = Resources.Load<TextAsset>("data3");
            dayrangeMessagetemp3 = JsonUtility.FromJson<DayRangeMessage>(textAs.text);
        }
    }

    //读取数据
    public void ReadJson()
    {


        // Resources.Load returns null for a missing asset and reading .text then throws, so all
        // three assets must be present.
        TextAsset textAs = Resources.Load<TextAsset>("data1");
        TextAsset textAs2 = Resources.Load<TextAsset>("data2");
        TextAsset textAs3 = Resources.Load<TextAsset>("data3");


        // JsonUtility copies only the JSON keys that match fields of DayRangeMessage, and each
        // call replaces the previous object.
        dayrangeMessagetemp1 = JsonUtility.FromJson<DayRangeMessage>(textAs.text);
        dayrangeMessagetemp2 = JsonUtility.FromJson<DayRangeMessage>(textAs2.text);
        dayrangeMessagetemp3 = JsonUtility.FromJson<DayRangeMessage>(textAs3.text);

    }

    void Update()
    {
        
    }

    //清楚当前数据
    public void deljson()
    {
        // The default record has full hp, hungry and water, no money, and "0" in bagdata and in
        // every lajixiang and lajitong field.
        dayrangeMessage = new DayRangeMessage();
        dayrangeMessage.name = "";
        dayrangeMessage.hp = 100;
        dayrangeMessage.hungry = 100;
        dayrangeMessage.water = 100;
        dayrangeMessage.money = 0;
        dayrangeMessage.bagdata = "0";
        dayrangeMessage.today = 20210309;
        dayrangeMessage.lajixiang1 = "0";
        dayrangeMessage.lajixiang2 = "0";
        dayrangeMessage.lajixiang3 = "0";
        dayrangeMessage.lajixiang4 = "0";
        dayrangeMessage.lajitong1 = "0";
        dayrangeMessage.lajitong2 = "0";
        dayrangeMessage.lajitong3 = "0";
        dayrangeMessage.lajitong4 = "0";
        dayrangeMessage.lajitong5 = "0";
        dayrangeMessage.lajitong6 = "0";

        // Passing true pretty-prints the JSON with indentation.
        string JsonString = JsonUtility.ToJson(dayrangeMessage, true);
        //write file
        if (PlayerPrefs.GetInt("data") == 1)
        {
            // File.WriteAllText creates the file or overwrites it whole, but the folder must
            // already exist.
            File.WriteAllText(JsonPath1, JsonString);
            
        }
        else if (PlayerPrefs.GetInt("data") == 2)
        {
            File.WriteAllText(JsonPath2, JsonString);
        }
        else if (PlayerPrefs.GetInt("data") == 3)
        {
            File.WriteAllText(JsonPath3, JsonString);
        }


    }
}
