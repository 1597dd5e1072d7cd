/*
 * UI button handlers. The play and quit handlers start the "playbut" clip on this object's
 * Animator, then act 0.3 s later through Invoke, which calls poloj or quitpoloj by name. The other
 * handlers show or hide panelSprs, or erase every PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonIschez : MonoBehaviour
{
    public Button btn;
    public UIManag uimanager;

    public GameObject panelSprs;

    // Start is called before the first frame update
    void Start()
    {

    }
    public void playbutandanim()
    {
        gameObject.GetComponent<Animator>().Play("playbut");
        Invoke("poloj", 0.3f);
    }
    public void playbutandquit()
    {
        gameObject.GetComponent<Animator>().Play("playbut");
        Invoke("quitpoloj", 0.3f);
    }

    public void poloj()
    {
        uimanager.fen=true;
        uimanager.PreMain();
    }
    public void quitpoloj()
    {
        Application.Quit();
    }
    public void psprsOpen()
    {
        panelSprs.SetActive(true);
    }
     public void psprsClose()
    {
        panelSprs.SetActive(false);
    }
    public void newGam()
    {
        PlayerPrefs.DeleteAll();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
