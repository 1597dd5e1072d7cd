/*
 * Shows one of three marker objects for a level and greys out its button, based on an integer
 * saved in PlayerPrefs under urovenname; all of it runs once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonKnz : MonoBehaviour
{
    public GameObject knz1;
    public GameObject knz2;
    public GameObject knz3;
    public Button buton;
    public int zvpokaz;
    [SerializeField] public string urovenname = string.Empty;
    
    void Awake()
    {
        knz1.SetActive(false);
        knz2.SetActive(false);
        knz3.SetActive(false);

        // A missing key or a stored 0 both hide every marker and make buton non-interactable,
        // while 1, 2 and 3 each show knz1, knz2 or knz3 alone.
        if (PlayerPrefs.HasKey(urovenname))
        {
            knz1.SetActive(true);
            knz2.SetActive(false);
            knz3.SetActive(false);

            // A stored value outside 0 to 3 falls through every branch, leaving knz1 shown from
            // the lines above and the button enabled.
            zvpokaz = PlayerPrefs.GetInt(urovenname);

            if (zvpokaz == 0)
            {
                knz1.SetActive(false);
                knz3.SetActive(false);
                knz2.SetActive(false);
                buton.interactable = false;
                
            }
            else if (zvpokaz == 1)
            {
                knz1.SetActive(true);
                knz2.SetActive(false);
                knz3.SetActive(false);
            }
            else if (zvpokaz == 2)
            {
                knz1.SetActive(false);
                knz2.SetActive(true);
                knz3.SetActive(false);
            }
            else if (zvpokaz == 3)
            {
                knz3.SetActive(true);
                knz1.SetActive(false);
                knz2.SetActive(false);
            }
        }
        else
        {
            buton.interactable = false;
            knz1.SetActive(false);
            knz2.SetActive(false);
            knz3.SetActive(false);
        }
    }
}
