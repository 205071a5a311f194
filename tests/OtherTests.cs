using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class OtherTests
{
    [Fact]
    public void UIDataParsesThePaySwitchCountsDaysRollsAndExitsThroughAndroid()
    {
        Start();
        var ui = UIData._Instance;
        ui.SwitchPay("1");
        Assert.Equal(1, ui.Switch);
        Assert.True(UIData.isNewDay());
        Assert.False(UIData.isNewDay());
        for (int i = 0; i < 20; i++)
        {
            Assert.False(ui.Probability(1));
            Assert.True(ui.Probability(101));
        }
        Do("key escape");
        Assert.Contains("Android org.roid.sharp.ILBridge.exit()", log.ToString());
    }

    [Fact]
    public void ReadJsonLoadsTheSlotFilesThatDelJsonWrites()
    {
        Start();
        string snapshot = Application.persistentDataPath + "/data1.Json";
        File.WriteAllText(snapshot, JsonUtility.ToJson(new DayRangeMessage { hp = 42 }, true));
        var json = new GameObject("json").AddComponent<readjson>();
        Do("wait 0.1");
        Assert.Equal(42, json.dayrangeMessagetemp1.hp);
        Assert.Equal(100, json.dayrangeMessagetemp3.hp);
        File.Delete(snapshot);
        var fresh = new GameObject("fresh").AddComponent<readjson>();
        Do("wait 0.1");
        Assert.Equal(100, fresh.dayrangeMessagetemp1.hp);
        string file = Application.dataPath + "/Resources/data2.json";
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"hp\": 100", "\"hp\": 5"));
        json.ReadJson();
        Assert.Equal(5, json.dayrangeMessagetemp2.hp);
        Assert.Equal(100, json.dayrangeMessagetemp1.hp);
        PlayerPrefs.SetInt("data", 2);
        json.deljson();
        json.ReadJson();
        Assert.Equal(100, json.dayrangeMessagetemp2.hp);
        Assert.Equal(20210309, json.dayrangeMessagetemp2.today);
    }

    [Fact]
    public void ItemTableHoldsEveryIdThatIsDrawnWithItsIcon()
    {
        NewGame();
        for (int id = 101; id <= 124; id++)
        {
            var info = propinfo._instance.GetObjectInfoById(id);
            Assert.NotNull(Resources.Load<Sprite>("image/" + info.icon_name));
            Assert.True(info.type == ObjectType.waste ? info.price_sell > 0 : info.price_buy > 0);
        }
    }
}
