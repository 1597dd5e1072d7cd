using UnityEngine;
using UnityEngine.UI;

public class GoldCounter : MonoBehaviour
{
    Text mtext;
    public Act1LevManager brd;

    // Start is called before the first frame update
    void Start()
    {
        mtext = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Concatenating with "" turns the count into a string.
        mtext.text = brd.goldKey + "";
    }
}
