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
        // The coins start 0.3 s apart. Each call moves Des to 1.2 s after its coin, so the object
        // goes at 1.8 s, once the last coin is done.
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
        this.CancelInvoke("Des");
        this.Invoke("Des", 1.2f);
    }
    public void monetfly3()
    {
        fly3.transform.GetComponent<Animation>().Play("getmoney");
        this.CancelInvoke("Des");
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
