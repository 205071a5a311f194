using UnityEngine;

public class zishiying : MonoBehaviour {
    int width;

    int height;
    // Use this for initialization
    void Start()
    {
        
        GetScreenWH();
        print("Width=" + width + "Height=" + height);
        // Sets the width to half the screen width in pixels and the height to 0, e.g. a 1080-wide
        // screen gives 540.
        GetComponent<RectTransform>().sizeDelta = new Vector2(width * 0.5f, 0);

    }

    // Update is called once per frame
    void Update()
    {

    }
    void GetScreenWH()
    {

        width = Screen.width;
        height = Screen.height;
    }
}
