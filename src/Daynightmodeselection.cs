using UnityEngine;

public class Daynightmodeselection : MonoBehaviour {

    // THIS SCRIPT MANAGES THE DAY NIGHT MODE PAGE...THE UPGRADE PAGE OPENED FROM HERE GOES BACK HERE...

    public static Daynightmodeselection Obj;       // instance of this page

    void Awake () {

        Obj = this;                     // assign the instance

        gameObject.SetActive(false);    // the page hides itself at start
    }

    public void Daynightpopup()        // shows the page
    {
        gameObject.SetActive(true);

        Menupage.IsFromChallengespage = false;       // only the flag of this page is set
        Menupage.IsFromDayNightmodepage = true;
        Menupage.IsMultiplayer = false;
    }
}
