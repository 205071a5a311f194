using UnityEngine;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Audio._instance.stop();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void sure()
    {

        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// viewstate 5 is set before ShowAdXX, which reads it during the ad flow.
    /// </summary>
    public void fuhuo()
    {
        UIData._Instance.viewstate = 5;
        UIData._Instance.ShowAdXX();



    }

}
