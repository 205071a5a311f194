using UnityEngine;

public class lookcamera : MonoBehaviour
{
    GameObject maincamera;
    // Start is called before the first frame update
    void Start()
    {
        //这为 相机。
        maincamera = GameObject.Find("3rdPersonCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // Facing the camera and then turning 180° points the object's forward away from the
        // camera, so front-facing UI reads the right way round.
        transform.LookAt(maincamera.transform);
        transform.Rotate(new Vector3(0, 180, 0));

    }
}
