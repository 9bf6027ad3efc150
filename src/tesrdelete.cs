using UnityEngine;

/// <summary>
/// Empty Start and Update bodies do nothing, but Unity still invokes them each frame.
/// </summary>
public class tesrdelete : MonoBehaviour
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
