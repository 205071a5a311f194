using UnityEngine;

public class zishiying : MonoBehaviour {
    int width;

    int height;
    // Use this for initialization
    void Start()
    {
        
        GetScreenWH();
        print("Width=" + width + "Height=" + height);
        float num1 = width * 0.5f;
        float num2 = height ;
        float num3 = 0;
        // Sets the width to half the screen width in pixels and the height to 0, e.g. a 1080-wide
        // screen gives 540.
        GetComponent<RectTransform>().sizeDelta = new Vector2(num1, num3);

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
