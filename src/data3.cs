/// <summary>
/// Save slot 3, PlayerPrefs "data3".
/// </summary>
public class data3 : dataslot
{
    public static data3 _instance;

    void Awake()
    {
        _instance = this;
        read("data3");
    }
}
