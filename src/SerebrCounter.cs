using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows brd.serebrKey in this object's Text every frame.
/// </summary>
public class SerebrCounter : MonoBehaviour
{
    private Text mtext;
    [SerializeField] public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        mtext = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read from the board each frame, so any change shows by the next frame.
        mtext.text = brd.serebrKey.ToString();
    }
}
