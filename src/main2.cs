/*
 * Fills the three save-slot buttons when the scene starts. For each data1, data2 and data3
 * singleton whose playername is not empty, it shows child 0, hides child 1, and writes the name
 * into child 0's Text. It also shows child 0's child 1 only when that slot's hp is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class main2 : MonoBehaviour
{
    public GameObject dataobj1;
    public GameObject dataobj2;
    public GameObject dataobj3;
    // Start is called before the first frame update
    void Start()
    {

        showdata();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    //显示存档
    private void showdata()
    {
        print("main2");
        
        print("存档1名字===="+ data1._instance.playername);
        print("存档2名字===="+ data2._instance.playername);
        print("存档3名字===="+ data3._instance.playername);
        

        // A slot with an empty name is left as the scene set it up.
        if (data1._instance.playername!="")
        {
            dataobj1.transform.GetChild(0).gameObject.SetActive(true);
            dataobj1.transform.GetChild(1).gameObject.SetActive(false);
            dataobj1.transform.GetChild(0).GetComponentInChildren<Text>().text = data1._instance.playername;
            // An hp of 0 is the same test Main.continuegame uses to switch the continue panel's
            // children.
            if(data1._instance.hp==0)
            {
                dataobj1.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                dataobj1.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
        }

        if (data2._instance.playername != "")
        {
            print("有存档2");
            dataobj2.transform.GetChild(0).gameObject.SetActive(true);
            dataobj2.transform.GetChild(1).gameObject.SetActive(false);
            dataobj2.transform.GetChild(0).GetComponentInChildren<Text>().text = data2._instance.playername;
            if (data2._instance.hp == 0)
            {
                dataobj2.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                dataobj2.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
        }
        if (data3._instance.playername != "")
        {
            print("有存档3");
            dataobj3.transform.GetChild(0).gameObject.SetActive(true);
            dataobj3.transform.GetChild(1).gameObject.SetActive(false);
            dataobj3.transform.GetChild(0).GetComponentInChildren<Text>().text = data3._instance.playername;
            if (data3._instance.hp == 0)
            {
                dataobj3.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                dataobj3.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
        }
    }
}
