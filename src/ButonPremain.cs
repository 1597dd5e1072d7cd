using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the button animation, then after 0.4 s sets fen and calls PreMain.
/// </summary>
public class ButonPremain : MonoBehaviour
{
    public Button btn;
    public UIManag uimanager;  //declaring UIManager script

    // Start is called before the first frame update
    void Start()
    {
        //Calls the TaskOnClick method when you click the Button
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        gameObject.GetComponent<Animator>().Play("playbut");
        // The delay lets the "playbut" animation be seen before the screen changes.
        Invoke("polodj", 0.4f);
    }

    void polodj()
    {
        uimanager.fen=true;
        uimanager.PreMain();
    }


    // Update is called once per frame
    void Update()
    {

    }
}
