using UnityEngine;


/// <summary>
/// This behaviour has no logic of its own.
/// </summary>
public class create : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     
    }
}
