/*
 * Every 3 s of frame time, copies the player's PlayerPrefs values into a new DayRangeMessage and
 * writes it as indented JSON to data1.Json under Application.persistentDataPath, replacing the
 * previous file. Missing keys come through as 0 or an empty string.
 */
using System.IO;
using UnityEngine;

public class jsonsave : MonoBehaviour
{

    //Json文件存储路径
    private string JsonPath1;
    //只读的
    private string JsonPath2;

    private string JsonPath3;
    private DayRangeMessage dayrangeMessage;


    /// <summary>
    /// Seconds since the last save, summed from Time.deltaTime.
    /// </summary>
    private float time;



    // Use this for initialization
    void Start()
    {

        JsonPath1 = Application.dataPath + "/Resources/data1.json";
        JsonPath2 = Application.dataPath + "/Resources/data2.json";
        JsonPath3 = Application.dataPath + "/Resources/data3.json";

    }
    void InitJsonData()
    {
        // A fresh object for each save, so the file mirrors PlayerPrefs at that moment; the
        // garbage counts stay strings, just as PlayerPrefs holds them.
        dayrangeMessage = new DayRangeMessage();
        dayrangeMessage.name = PlayerPrefs.GetString("playername");
        dayrangeMessage.hp = PlayerPrefs.GetInt("hp");
        dayrangeMessage.hungry = PlayerPrefs.GetInt("hungry");
        dayrangeMessage.water = PlayerPrefs.GetInt("water");
        dayrangeMessage.money = PlayerPrefs.GetInt("money");
        dayrangeMessage.bagdata= PlayerPrefs.GetString("bagdata");
        dayrangeMessage.today = PlayerPrefs.GetInt("today");
        dayrangeMessage.lajixiang1 = PlayerPrefs.GetString("lajixiang1");
        dayrangeMessage.lajixiang2 = PlayerPrefs.GetString("lajixiang2");
        dayrangeMessage.lajixiang3 = PlayerPrefs.GetString("lajixiang3");
        dayrangeMessage.lajixiang4 = PlayerPrefs.GetString("lajixiang4");
        dayrangeMessage.lajitong1 = PlayerPrefs.GetString("lajitong1");
        dayrangeMessage.lajitong2 = PlayerPrefs.GetString("lajitong2");
        dayrangeMessage.lajitong3 = PlayerPrefs.GetString("lajitong3");
        dayrangeMessage.lajitong4 = PlayerPrefs.GetString("lajitong4");
        dayrangeMessage.lajitong5 = PlayerPrefs.GetString("lajitong5");
        dayrangeMessage.lajitong6 = PlayerPrefs.GetString("lajitong6");
    }


    //生成保存本地Json文件
    public void SaveJson()
    {
        InitJsonData();
        FileInfo fileinfo = new FileInfo(Application.persistentDataPath + "/data1.Json");

        //调用Unity自带的Json工具类，转化为Json形式的字串
        string data = JsonUtility.ToJson(dayrangeMessage, true);

        // CreateText creates the file or truncates an existing one, so each save overwrites the
        // last.
        StreamWriter sw = fileinfo.CreateText();
        sw.Write(data);
        sw.Close();
        sw.Dispose();
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time >= 3)
        {
            SaveJson();
            // Reset to 0 rather than reduced by 3, so any time past 3 s is dropped and saves come
            // at least 3 s apart.
            time = 0;
        }
    }
}
