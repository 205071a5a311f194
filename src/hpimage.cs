using UnityEngine;

public class hpimage : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Start runs only once, so re-enabling the object does not hide it again.
        Invoke("close", 1f);
    }
    void close()
    {
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
