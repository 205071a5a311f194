/*
 * Every three seconds, copies the current game values from their PlayerPrefs keys into one of
 * three save-slot singletons (data1, data2 or data3), chosen by the integer under the "data" key.
 * It then packs that slot's seventeen fields into one slash-separated string and writes it back to
 * PlayerPrefs under the slot's name. Update only accumulates frame time and triggers SaveData, and
 * nothing else in the class keeps state.
 */
using UnityEngine;

public class savedata : MonoBehaviour {
    /// <summary>
    /// Seconds elapsed since the last save.
    /// </summary>
    float time;
    void Start () {
		
	}
	/// <summary>
	/// The three branches differ only in which singleton they fill and which key they write. Any
	/// change to the field list or its order has to be made in all three, or the slots stop
	/// matching.
	/// </summary>
	void SaveData()
    {
        // The "data" key selects the slot. If it is missing, GetInt returns 0, and so does any
        // value other than 1, 2 or 3; then no branch runs and nothing is written.
        if (PlayerPrefs.GetInt("data") == 1)
        {
            data1._instance.playername = PlayerPrefs.GetString("playername");
            data1._instance.hp = PlayerPrefs.GetInt("hp");
            data1._instance.hungry = PlayerPrefs.GetInt("hungry");
            data1._instance.water = PlayerPrefs.GetInt("water");
            data1._instance.money = PlayerPrefs.GetInt("money");
            data1._instance.bagdata = PlayerPrefs.GetString("bagdata");
            data1._instance.today = PlayerPrefs.GetInt("today");
            data1._instance.lajixiang1 = PlayerPrefs.GetString("lajixiang1");
            data1._instance.lajixiang2 = PlayerPrefs.GetString("lajixiang2");
            data1._instance.lajixiang3 = PlayerPrefs.GetString("lajixiang3");
            data1._instance.lajixiang4 = PlayerPrefs.GetString("lajixiang4");
            data1._instance.lajitong1 = PlayerPrefs.GetString("lajitong1");
            data1._instance.lajitong2 = PlayerPrefs.GetString("lajitong2");
            data1._instance.lajitong3 = PlayerPrefs.GetString("lajitong3");
            data1._instance.lajitong4 = PlayerPrefs.GetString("lajitong4");
            data1._instance.lajitong5 = PlayerPrefs.GetString("lajitong5");
            data1._instance.lajitong6 = PlayerPrefs.GetString("lajitong6");
            // The fields are joined in a fixed order: name, hp, hungry, water, money, bagdata,
            // today, the four lajixiang values, then the six lajitong values. That gives 17 fields
            // and 16 slashes. For example, name "A", hp 100, hungry 80, water 90, money 5 begins
            // "A/100/80/90/5/…". Any reader that splits this string has to use the same order.
            string data = data1._instance.playername + "/" +
                          data1._instance.hp + "/" +
                         data1._instance.hungry + "/" +
                         data1._instance.water + "/" +
                         data1._instance.money + "/" +
                         data1._instance.bagdata + "/" +
                          data1._instance.today + "/" +
                          data1._instance.lajixiang1 + "/" +
                          data1._instance.lajixiang2 + "/" +
                          data1._instance.lajixiang3 + "/" +
                          data1._instance.lajixiang4 + "/" +
                          data1._instance.lajitong1 + "/" +
                          data1._instance.lajitong2 + "/" +
                          data1._instance.lajitong3 + "/" +
                          data1._instance.lajitong4 + "/" +
                          data1._instance.lajitong5 + "/" +
                          data1._instance.lajitong6;
            // The packed string is stored under the slot name "data1". The individual keys read
            // above are left as they are.
            PlayerPrefs.SetString("data1", data);
        }
        else if(PlayerPrefs.GetInt("data") == 2)
        {
            // Same copy as slot 1, into data2.
            data2._instance.playername = PlayerPrefs.GetString("playername");
            data2._instance.hp = PlayerPrefs.GetInt("hp");
            data2._instance.hungry = PlayerPrefs.GetInt("hungry");
            data2._instance.water = PlayerPrefs.GetInt("water");
            data2._instance.money = PlayerPrefs.GetInt("money");
            data2._instance.bagdata = PlayerPrefs.GetString("bagdata");
            data2._instance.today = PlayerPrefs.GetInt("today");
            data2._instance.lajixiang1 = PlayerPrefs.GetString("lajixiang1");
            data2._instance.lajixiang2 = PlayerPrefs.GetString("lajixiang2");
            data2._instance.lajixiang3 = PlayerPrefs.GetString("lajixiang3");
            data2._instance.lajixiang4 = PlayerPrefs.GetString("lajixiang4");
            data2._instance.lajitong1 = PlayerPrefs.GetString("lajitong1");
            data2._instance.lajitong2 = PlayerPrefs.GetString("lajitong2");
            data2._instance.lajitong3 = PlayerPrefs.GetString("lajitong3");
            data2._instance.lajitong4 = PlayerPrefs.GetString("lajitong4");
            data2._instance.lajitong5 = PlayerPrefs.GetString("lajitong5");
            data2._instance.lajitong6 = PlayerPrefs.GetString("lajitong6");
            // Same field order and separator as slot 1, so all three slot strings can be parsed
            // the same way.
            string data = data2._instance.playername + "/" +
                         data2._instance.hp + "/" +
                        data2._instance.hungry + "/" +
                        data2._instance.water + "/" +
                        data2._instance.money + "/" +
                        data2._instance.bagdata + "/" +
                         data2._instance.today + "/" +
                          data2._instance.lajixiang1 + "/" +
                          data2._instance.lajixiang2 + "/" +
                          data2._instance.lajixiang3 + "/" +
                          data2._instance.lajixiang4 + "/" +
                          data2._instance.lajitong1 + "/" +
                          data2._instance.lajitong2 + "/" +
                          data2._instance.lajitong3 + "/" +
                          data2._instance.lajitong4 + "/" +
                          data2._instance.lajitong5 + "/" +
                          data2._instance.lajitong6;
            // Stored under "data2".
            PlayerPrefs.SetString("data2", data);
        }
        else if(PlayerPrefs.GetInt("data") == 3)
        {
            // Same copy as slot 1, into data3.
            data3._instance.playername = PlayerPrefs.GetString("playername");
            data3._instance.hp = PlayerPrefs.GetInt("hp");
            data3._instance.hungry = PlayerPrefs.GetInt("hungry");
            data3._instance.water = PlayerPrefs.GetInt("water");
            data3._instance.money = PlayerPrefs.GetInt("money");
            data3._instance.bagdata = PlayerPrefs.GetString("bagdata");
            data3._instance.today = PlayerPrefs.GetInt("today");
            data3._instance.lajixiang1 = PlayerPrefs.GetString("lajixiang1");
            data3._instance.lajixiang2 = PlayerPrefs.GetString("lajixiang2");
            data3._instance.lajixiang3 = PlayerPrefs.GetString("lajixiang3");
            data3._instance.lajixiang4 = PlayerPrefs.GetString("lajixiang4");
            data3._instance.lajitong1 = PlayerPrefs.GetString("lajitong1");
            data3._instance.lajitong2 = PlayerPrefs.GetString("lajitong2");
            data3._instance.lajitong3 = PlayerPrefs.GetString("lajitong3");
            data3._instance.lajitong4 = PlayerPrefs.GetString("lajitong4");
            data3._instance.lajitong5 = PlayerPrefs.GetString("lajitong5");
            data3._instance.lajitong6 = PlayerPrefs.GetString("lajitong6");
            string data = data3._instance.playername + "/" +
                         data3._instance.hp + "/" +
                        data3._instance.hungry + "/" +
                        data3._instance.water + "/" +
                        data3._instance.money + "/" +
                        data3._instance.bagdata + "/" +
                         data3._instance.today + "/" +
                          data3._instance.lajixiang1 + "/" +
                          data3._instance.lajixiang2 + "/" +
                          data3._instance.lajixiang3 + "/" +
                          data3._instance.lajixiang4 + "/" +
                          data3._instance.lajitong1 + "/" +
                          data3._instance.lajitong2 + "/" +
                          data3._instance.lajitong3 + "/" +
                          data3._instance.lajitong4 + "/" +
                          data3._instance.lajitong5 + "/" +
                          data3._instance.lajitong6;
            // Stored under "data3".
            PlayerPrefs.SetString("data3", data);
        }
        
    }
    // Update is called once per frame
    void Update () {
        // Time accumulates across frames, so the save rate does not depend on the frame rate.
        time += Time.deltaTime;
        if (time >=3)
        {
            SaveData();
            // The timer is reset to zero rather than reduced by 3, so any overshoot past three
            // seconds is dropped. Saves therefore come at least three seconds apart.
            time = 0;
        }
	}
}
