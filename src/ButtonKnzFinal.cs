/*
 * Picks markers the same way as the level buttons but has no button: Awake reads the integer under
 * urovenname from PlayerPrefs and shows at most one of knz1, knz2 and knz3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonKnzFinal : MonoBehaviour
{
    public GameObject knz1;
    public GameObject knz2;
    public GameObject knz3;
    public int zvpokaz;
    [SerializeField] public string urovenname = string.Empty;

    void Awake()
    {
        knz1.SetActive(false);
        knz2.SetActive(false);
        knz3.SetActive(false);

        // A missing key or a stored 0 hides all three markers, and 1, 2 or 3 shows only the
        // matching one.
        if (PlayerPrefs.HasKey(urovenname))
        {
            knz1.SetActive(true);
            knz2.SetActive(false);
            knz3.SetActive(false);

            // A value outside 0 to 3 matches no branch, so knz1 stays visible from the default set
            // just above.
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
        else
        {
            
            knz1.SetActive(false);
            knz2.SetActive(false);
            knz3.SetActive(false);
        }
    }
}
