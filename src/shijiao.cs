/*
 * Orbits this object around playerobj while a drag is active. A pointer-down on this UI element
 * sets isRotating. After that, every frame turns the transform around the player's up axis by five
 * times the Mouse X axis value, and it tracks the last mouse position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class shijiao : MonoBehaviour, IPointerDownHandler
{
    //获取主角
    public GameObject followcamera;
    public GameObject playerobj;
    //是否旋转
    bool isRotating;
    //鼠标中间前一个位置
    Vector3 m_PreviousMouse;
    public void OnPointerDown(PointerEventData eventData)
    {
        print("按下");
        isRotating = true;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (isRotating)
        {
            Vector2 deltaLook;
            deltaLook.x = Input.mousePosition.x - m_PreviousMouse.x;
            deltaLook.y = Input.mousePosition.y - m_PreviousMouse.y;
            // The stored position is refreshed every frame, so the next delta is measured from
            // this frame rather than from where the press began.
            m_PreviousMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
            //绕着主角旋转    坐标，方向，角度
            transform.RotateAround(playerobj.transform.position, playerobj.transform.up, 5 * Input.GetAxis("Mouse X"));
            //限制相机那不动
            Vector3 vector = transform.position;
            //限制相机角度
            Quaternion rotation = transform.rotation;
            // eulerAngles.x is reported in the range 0–360, so a slight upward tilt reads close to
            // 360 and falls into the pitch > 60 branch.
            float pitch = transform.eulerAngles.x;
            if (pitch < 10 || pitch > 60)
            {
                //摄像机那不动
                transform.position = vector;
                //物体的旋转角度
                transform.rotation = rotation;

            }

        }
    }
}
