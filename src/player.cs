/*
 * Records the last trigger collider the player entered in coller and switches three action buttons
 * by that object's tag. lajixiang and lajitong tags show attack1, the listed person tags show
 * attack2, and any exit hides all three and clears coller. MoveBtn.attack reads coller to decide
 * between spawning a prefab and punching.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public static player _instance;//公共方法，方便全局使用

    public GameObject coller;
    public GameObject attack;
    public GameObject attack1;
    public GameObject attack2;
    public Animator playanim;

    Quaternion Rot;

    private void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        attack.SetActive(false);
        attack1.SetActive(false);
        attack2.SetActive(false);
   
    }


    void Update()
    {


    }

    /// <summary>
    /// 触发器检测碰撞 
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(Time.time + ":进入该触发器的对象是：" + other.gameObject.name);

        // Any trigger is stored, tagged or not, so an untagged trigger also makes MoveBtn.attack
        // skip the punch.
        coller = other.gameObject;

        // Tags that match neither list leave the buttons as they were.
        if (other.gameObject.tag == "lajixiang1" || other.gameObject.tag == "lajixiang2" || other.gameObject.tag == "lajixiang3" || other.gameObject.tag == "lajixiang4" || other.gameObject.tag == "lajitong1" || other.gameObject.tag == "lajitong2" || other.gameObject.tag == "lajitong3" || other.gameObject.tag == "lajitong4" || other.gameObject.tag == "lajitong5" || other.gameObject.tag == "lajitong6")
        {
            attack.SetActive(false);
            attack1.SetActive(true);
            attack2.SetActive(false);
        }
        else if (other.gameObject.tag == "shopman" || other.gameObject.tag == "wasteman" || other.gameObject.tag == "gentleman" || other.gameObject.tag == "tyrantman" || other.gameObject.tag == "oldman" || other.gameObject.tag == "youngman" || other.gameObject.tag == "youngwoman" || other.gameObject.tag == "workman" || other.gameObject.tag == "beautywoman")
        {
            attack.SetActive(false);
            attack1.SetActive(false);
            attack2.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
    }

    /// <summary>
    /// Any exit clears coller, so leaving one of two overlapping triggers leaves no target even
    /// while the other is still touched.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        attack.SetActive(false);
        attack1.SetActive(false);
        attack2.SetActive(false);
        coller = null;
    }
}
