using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays three staggered coin animations, then destroys itself.
/// </summary>
public class moneyfly : MonoBehaviour
{
    public GameObject fly1;
    public GameObject fly2;
    public GameObject fly3;
    // Start is called before the first frame update
    void Start()
    {
        monetfly1();
        // The coins start 0.3 s apart. Each call schedules Des at +1.2 s, so the first Des, at 1.2
        // s, removes the object before the later coins finish.
        this.Invoke("monetfly2", 0.3f);
        this.Invoke("monetfly3", 0.6f);
        
    }

    public void monetfly1()
    {
        fly1.transform.GetComponent<Animation>().Play("getmoney");
        this.Invoke("Des", 1.2f);
    }

    public void monetfly2()
    {
        fly2.transform.GetComponent<Animation>().Play("getmoney");
        this.Invoke("Des", 1.2f);
    }
    public void monetfly3()
    {
        fly3.transform.GetComponent<Animation>().Play("getmoney");
        this.Invoke("Des", 1.2f);
    }

    private void Des()
    {
        Destroy(this.transform.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
