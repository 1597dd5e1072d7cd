using UnityEngine;
using UnityEngine.UI;

public class FiolDiamCounter : MonoBehaviour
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
        // Shows collected over total, for example "2/5".
        mtext.text = brd.fiolCoinAmount + "/" + brd.vsegoFiolCoint;
    }
}
