using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Scrollbar load;
    // Start is called before the first frame update

    void Start()
    {
        Debug.Log("killer Loading Start") ;
    }

    // Update is called once per frame
    void Update()
    {
        // The bar fills at 0.2 per second, so the game scene loads about 5 s after the bar starts
        // empty.
        load.size = load.size + (Time.deltaTime * 0.2f);
        if (load.size >= 1.0f)
        {
            SceneManager.LoadScene("game");
        }
    }
}
