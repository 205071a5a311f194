/*
 * Covers one grid cell and reveals it when clicked. The click sets zedangimage to 1 on the nearest
 * lajiGrid, hides the cover and checks the sprite of the cell's first child. A sprite named "5"
 * lowers the currxj count on the laji or laji2 three levels up and costs 3 hp. No sprite does
 * nothing, and any other sprite plays clip 35 and adds one of the cell's lajiGrid id to the bag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class zhedang :MonoBehaviour,IPointerClickHandler
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        //鼠标点击遮挡物
        transform.GetComponentInParent<lajiGrid>().zedangimage = 1;

        transform.gameObject.SetActive(false);

        // With no sprite, sprite?.name is null, so this test fails and the null check below
        // catches that case.
        if (transform.parent.GetChild(0).GetComponent<Image>().sprite?.name == "5")
        {
            //拿到名字 发现是十斤，hp -3
            if (transform.parent.parent.parent.name== "laji1(Clone)")
            {

                // "laji1(Clone)" is the name Instantiate gives the laji1 prefab, and any other
                // name is treated as laji2; currxj must hold integer text.
                int xj = int.Parse(transform.parent.parent.parent.GetComponent<laji>().currxj.text);
                xj--;
                transform.parent.parent.parent.GetComponent<laji>().currxj.text = xj.ToString();
            }
            else 
            {
                int xj = int.Parse(transform.parent.parent.parent.GetComponent<laji2>().currxj.text);
                xj--;
                transform.parent.parent.parent.GetComponent<laji2>().currxj.text = xj.ToString();
            }
                playgame._instance.addhp(-3);
        }
        else if (transform.parent.GetChild(0).GetComponent<Image>().sprite == null)
        {
            print("空");
        }
        else
        {
                Audio._instance.PlayAudio(35);


            //拿到名字
            int id = transform.parent.GetComponent<lajiGrid>().id;
            print("物品=" + id);
            bag._instance.GetId(id, 1);


        }
    }
}
