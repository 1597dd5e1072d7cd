using UnityEngine;

/// <summary>
/// Both handlers are empty; the component does nothing at run time.
/// </summary>
public class Dver2 : MonoBehaviour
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
