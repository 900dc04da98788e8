using UnityEngine;

public class Missionselectionpage : MonoBehaviour {

    // THIS SCRIPT MANAGES THE MISSION SELECTION PAGE...THE UPGRADE PAGE OPENED FROM HERE GOES BACK HERE...

    public static Missionselectionpage Obj;       // instance of this page

    void Awake () {

        Obj = this;                     // assign the instance

        gameObject.SetActive(false);    // the page hides itself at start
    }

    public void Missionselectionup()        // shows the page
    {
        gameObject.SetActive(true);

        Menupage.IsFromChallengespage = true;       // only the flag of this page is set
        Menupage.IsFromDayNightmodepage = false;
        Menupage.IsMultiplayer = false;
    }
}
