using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour
{
    public Text moneynum;
    public GameObject content;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The balance is re-read each frame, so purchases made anywhere show up right away.
        moneynum.text = PlayerPrefs.GetInt("money", 0).ToString();
    }


    public void close()
    {
        Audio._instance.PlayAudio(1);
        transform.gameObject.SetActive(false);
    }
}
