using UnityEngine;
using UnityEngine.UI;

public class Menupage : MonoBehaviour {

    // THIS SCRIPT MANAGES THE MENU PAGE , ITS BACKGROUND AND AUDIO...THE MENU IS THE FIRST SCENE SO IT INITIALIZES THE SAVED DATA...

    public static Menupage Obj;                         // instance of menu page
    public Image Bgimage;                               // background image
    public Sprite Upgradebg;                            // background sprite of upgrade page
    public Image Bganimimage;                           // animated background
    public AudioSource AudiosourceMenu;                 // menu music
    public AudioSource Selectionaudiosource;            // selection music
    public AudioSource Buttonaudiosource;               // button sound
    public GameObject Fadeobj;                          // fade object

    public static bool IsFromChallengespage;            // upgrade page opened from mission selection
    public static bool IsFromDayNightmodepage;          // upgrade page opened from day night mode
    public static bool IsMultiplayer;                   // upgrade page opened from mode selection

    void Awake () {

        Obj = this;                         // assign the instance

        Upgradepage.Initializedata();       // saved data for the first time
    }

    public void BganimStatus(bool status, Color colorvalue)     // shows or hides the animated background...
    {
        Bganimimage.gameObject.SetActive(status);

        Bganimimage.color = colorvalue;
    }

    public static void Playbuttonsound()        // plays the button sound
    {
        Obj.Buttonaudiosource.Play();
    }

    public static void Showfadeobj()        // shows the fade object
    {
        Obj.Fadeobj.SetActive(true);
    }

    public void Menupageup()        // shows the menu page
    {
        gameObject.SetActive(true);
    }
}
