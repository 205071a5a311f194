using UnityEngine;

/// <summary>
/// This class drives an Animator integer parameter "state" from UI buttons.
/// </summary>
public class btn : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void jump()
    {
        // The walk state uses 1 and the jump state uses 3 on this controller.
        animator.SetInteger("state", 3);
    }
    public void walk()
    {
        animator.SetInteger("state", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
