using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin count as collected/total, for example "3/7".
/// </summary>
public class TextCoinCounter : MonoBehaviour
{
    private Text mtext;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        mtext = GetComponent<Text>(); 
    }

    // Update is called once per frame
    void Update()
    {
        mtext.text = brd.coinAmount.ToString()+"/"+brd.vsegoCoint;

    }
}
