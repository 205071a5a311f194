/// <summary>
/// Save slot 2, PlayerPrefs "data2".
/// </summary>
public class data2 : dataslot
{
    public static data2 _instance;

    void Awake()
    {
        _instance = this;
        read("data2");
    }
}
