/*
 * Unlocks a pair of buttons in two stages from PlayerPrefs in Awake: the key urovennamelast gates
 * buton1, and urovenname gates buton2 and decides which of three markers is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonKnzNa4 : MonoBehaviour
{
    public GameObject knz1;
    public GameObject knz2;
    public GameObject knz3;
    public Button buton1;
    public Button buton2;
    public int zvpokaz;
    [SerializeField] public string urovennamelast = string.Empty;
    [SerializeField] public string urovenname = string.Empty;

    void Awake()
    {
        // Without the earlier key, both buttons are disabled and all markers hidden, whatever
        // urovenname holds.
        if (PlayerPrefs.HasKey(urovennamelast))
        {
            buton1.interactable = true;
            buton2.interactable = false;
            knz1.SetActive(false);
            knz3.SetActive(false);
            knz2.SetActive(false);


            // If the earlier key exists but this one does not, buton1 is enabled, buton2 stays
            // disabled and no marker shows; with both keys, buton2 becomes interactable too.
            if (PlayerPrefs.HasKey(urovenname))
            {
                knz1.SetActive(true);
                knz2.SetActive(false);
                knz3.SetActive(false);
                buton2.interactable = true;

                // A 0 hides all markers and 1 to 3 show the matching one alone; any other value
                // keeps knz1 shown from the default above.
                zvpokaz = PlayerPrefs.GetInt(urovenname);

                if (zvpokaz == 0)
                {
                    knz1.SetActive(false);
                    knz3.SetActive(false);
                    knz2.SetActive(false);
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
        }
        else
        {

            buton1.interactable = false;
            buton2.interactable = false;
            knz1.SetActive(false);
            knz2.SetActive(false);
            knz3.SetActive(false);
        }
    }
}
