/*
 * Slides son left and right at 500 units per second between local x of -810 and 810. clicklock
 * succeeds only while son is between 190 and 470; a miss shows lost and destroys this object after
 * one second.
 */
using UnityEngine;


public class unlocking : MonoBehaviour
{
    public bool moveToLeft = true;
    float speed =500f;
    public Transform son;

    public GameObject lost;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    void Move()
    {
        // The direction flips only after a bound is crossed, so son can pass it by up to one
        // frame's step, for example 500 × 0.02 = 10 units.
        if (son.localPosition.x <= -810 && moveToLeft)
        {
            moveToLeft = false;
        }
        else if (son.localPosition.x >= 810 && !moveToLeft)
        {
            moveToLeft = true;
        }

        son.localPosition += (moveToLeft ? Vector3.left : Vector3.right) * Time.deltaTime*speed;

    }

    public void clicklock()
    {
        if (son.localPosition.x >= 190 && son.localPosition.x <= 470)
        {
            print("开锁成功");
        }
        else
        {
            print("开锁失败");
            lost.SetActive(true);
            Invoke("del", 1.0f);
        }
    }

    public void del()
    {
        Destroy(transform.gameObject);
    }


}
