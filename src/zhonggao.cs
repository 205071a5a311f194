/*
 * Hides its own GameObject two and a half seconds after Start.
 */
using UnityEngine;

public class zhonggao : MonoBehaviour
{
   
    void Start()
    {
      Invoke("hide", 2.5f);
    }
    void hide()
    {
       gameObject.SetActive(false);
    }

    void Update()
    {
        
    }
}
