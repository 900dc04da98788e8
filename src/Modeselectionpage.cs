using UnityEngine;

public class Modeselectionpage : MonoBehaviour {

    // THIS SCRIPT MANAGES THE MODE SELECTION PAGE...THE UPGRADE PAGE OPENED FROM HERE GOES BACK HERE...

    public static Modeselectionpage Obj;       // instance of this page

    void Awake () {

        Obj = this;                     // assign the instance

        gameObject.SetActive(false);    // the page hides itself at start
    }

    public void Modeselectionup()        // shows the page
    {
        gameObject.SetActive(true);

        Menupage.IsFromChallengespage = false;       // only the flag of this page is set
        Menupage.IsFromDayNightmodepage = false;
        Menupage.IsMultiplayer = true;
    }
}
