/*
 * Drives an on-screen joystick knob and the player's attack and jump actions through the animator
 * integer "state". Dragging keeps the knob within maxRadius of its parent's start position, turns
 * the player toward the camera-relative knob direction and picks walk or run, and ending the drag
 * recenters the knob and resets state to 0. Update copies the knob offset into Horizontal and
 * Vertical and returns state to 0 once an attack clip passes its threshold. attack either spawns a
 * prefab under "Canvas" when the player has a tagged object in its coller field, or advances the
 * attack combo.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveBtn : MonoBehaviour,IBeginDragHandler,IDragHandler, IEndDragHandler
{

    /// <summary>
    /// The knob is clamped to this distance from moveBackPos, in the same units as the pointer
    /// positions that OnDrag receives.
    /// </summary>
    public float maxRadius = 200;
    /// <summary>
    /// Read once in Start from the parent's world position, so OnDrag measures from where the
    /// parent was at that moment.
    /// </summary>
    private Vector2 moveBackPos;
    public GameObject player;
    public Animator animator;
    private float horizontal;
    private float vertical;
    /// <summary>
    /// This is the unclamped pointer distance from the last OnDrag, and it keeps that value after
    /// the drag ends.
    /// </summary>
    private float distance;
    /// <summary>
    /// Scales the world-space (0, 1, 1) impulse in jump; that vector has length about 1.41, so 50
    /// gives a push of about 70.7 regardless of which way the player faces.
    /// </summary>
    public int force=50;
    public float Distance
    {
        get { return distance; }
    }

    public float Horizontal
    {
        get { return horizontal; }
    }

    public float Vertical
    {
        get { return vertical; }
    }

    private AnimatorStateInfo animStateInfo;

    private const string IdleState = "idle";

    private const string Attack1State = "PunchA";

    private const string Attack2State = "PunchB";

    private const string Attack3State = "kick";

    private bool attackstate;



    // Start is called before the first frame update
    void Start()
    {
        // This is captured before the knob is centred in its parent, so it is the parent's
        // position and not the knob's.
        moveBackPos = transform.parent.position;
        transform.localPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // Because OnEndDrag recenters the knob, readers of Horizontal and Vertical see 0 between
        // drags.
        horizontal = transform.localPosition.x;
        vertical = transform.localPosition.y;
        animStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        // Each attack clip hands control back to state 0 at its own normalized time;
        // normalizedTime counts whole plays, so 1.2 for kick means 20% into a second pass through
        // the clip.
        if (animStateInfo.IsName(Attack1State) && animStateInfo.normalizedTime > 0.8f)
        {
            attackstate = false;
            animator.SetInteger("state", 0);
        }
        else if (animStateInfo.IsName(Attack2State) && animStateInfo.normalizedTime > 0.9f)
        {
            attackstate = false;
            animator.SetInteger("state", 0);
        }
        else if (animStateInfo.IsName(Attack3State) && animStateInfo.normalizedTime > 1.2f)
        {
            attackstate = false;

            animator.SetInteger("state", 0);
        }



        if (Input.GetKeyDown(KeyCode.Space))
        {
            jump();
        }

    }

    public AudioClip run;

    public int chaoxiang;

    //攻击
    public void attack()
    {
        Debug.Log("killer MoveBtn attack  ==========");
        // Reads coller from the player component on the object named "Player". That field holds
        // the last trigger entered and is cleared on exit.
        GameObject obj = GameObject.Find("Player").GetComponent<player>().coller;
        print(obj);
        if (obj != null)
        {
            // A lajixiang tag spawns "laji1" and a lajitong tag spawns "laji2". Any other object
            // held in coller does nothing, and no punch is played either.
            if (obj.tag == "lajixiang1" || obj.tag == "lajixiang2" || obj.tag == "lajixiang3" || obj.tag == "lajixiang4")
            {
                Audio._instance.PlayAudio(19);
                GameObject game = Instantiate(Resources.Load("laji1", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                game.transform.SetParent(canvas.transform);
                game.transform.localPosition = Vector3.zero;
            }
            else if (obj.tag == "lajitong1" || obj.tag == "lajitong2" || obj.tag == "lajitong3" || obj.tag == "lajitong4" || obj.tag == "lajitong5" || obj.tag == "lajitong6")
            {
                Audio._instance.PlayAudio(18);
                GameObject game = Instantiate(Resources.Load("laji2", typeof(GameObject))) as GameObject;
                GameObject canvas = GameObject.Find("Canvas");
                game.transform.SetParent(canvas.transform);
                game.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            // With nothing in range the combo runs: from idle state 4 starts it, and during PunchA
            // or PunchB the "attack" integer picks the next hit, while during kick nothing
            // changes.
            attackstate = true;
            if (animStateInfo.IsName(IdleState))
            {
                animator.SetInteger("state", 4);
            }
            else if (animStateInfo.IsName(Attack1State))
            {
                animator.SetInteger("attack",1);
            }
            else if (animStateInfo.IsName(Attack2State))
            {
                animator.SetInteger("attack",2);
            }

        }
    }



    public void attack2()
    {
        DiaLogManager._instance.showdialog();
    }




    public void OnBeginDrag(PointerEventData eventData)
    {
        Audio._instance.PlayAudio(30);
        Audio._instance.looptrue();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // For example, a pointer 300 units right of the centre gives a distance of 300, which is
        // clamped to 200, so the knob sits 200 units to the right of the centre.
        Vector2 pos = eventData.position - moveBackPos;


        //pos 的模
        distance = Vector3.Magnitude(pos);




        float mag = Mathf.Clamp(distance, 0, maxRadius);


        transform.position = moveBackPos + pos.normalized * mag;



        // 获取相机正方向的z 和x 乘以 输入系统的数值
        Vector3 direction = new Vector3(transform.localPosition.x, 0, transform.localPosition.y);

        // The knob's new offset is turned into camera space and flattened, so "up" walks away
        // from the camera; an exactly centred knob gives a zero vector for LookRotation.
        direction = Camera.main.transform.TransformDirection(direction);
        direction.y = 0;
        player.transform.rotation = Quaternion.LookRotation(direction);

        // The unclamped distance is used here, so up to 150 walks and anything beyond runs; a run
        // falls back to walking when the bag weight text parses above 100, and int.Parse throws if
        // that text is not an integer.
        if (distance <=150&&distance>0)
        {
            //走
            animator.SetInteger("state", 1);
            Audio._instance.PlayAudio(30);
        }
        else
        {
            //跑
            if (int.Parse(bag._instance.weightnum.text)>100)
            {
                animator.SetInteger("state", 1);
                Audio._instance.PlayAudio(30);
            }
            else
            {
                animator.SetInteger("state", 2);
                Audio._instance.PlayAudio(31);
            }
        }


        //此代刻专门为了 跳跃而设的，跳跃时无法比那个角色的方向，只能移动
        if (player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Jump"))
        {
            print("跳跃移动");
            // While Jump plays, each drag event also moves the player along its own forward axis
            // at 2 units per second of frame time.
            player.transform.Translate(Vector3.forward * 2 * Time.deltaTime);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Recentering makes Horizontal and Vertical read 0 from the next Update on.
        transform.localPosition = Vector3.zero;
        animator.SetInteger("state", 0);
        Audio._instance.stop();
        Audio._instance.loopfalse();
    }


    //跳跃
    public void jump()
    {
        animator.SetInteger("state", 3);     
        player.GetComponent<Rigidbody>().AddForce((Vector3.up + Vector3.forward) * force);
        Audio._instance.PlayAudio(32);
        // backstate sets state 0 after 1.2 s whatever the animator is doing by then, so it can
        // override a walk state set by a drag during that time.
        Invoke("backstate", 1.2f);
    }

    void backstate()
    {
        animator.SetInteger("state", 0);

    }
}
