/// <summary>
/// Save slot 1, PlayerPrefs "data1".
/// </summary>
public class data1 : dataslot
{
    public static data1 _instance;

    void Awake()
    {
        _instance = this;
        read("data1");
    }
}
