using UnityEngine;
using UnityEngine.UI;

public class Checkslidervalue : MonoBehaviour {

    // THIS SCRIPT SAVES THE MOUSE SENSITIVITY IN PLAYERPREFS , WE USE SLIDER TO SET MOUSE SENSITIVITY IN SETTINGS...

    public static int Sensitivityvalue = 5;         // sensitivity value from 0 to 10

    public Slider _Slidervalue;                     // slider 

    // Use this for initialization
    void Awake () {

        Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue, Sensitivityvalue);        // for the first time (it is the only instance) we get the value from playerprefs and assign to sensitivity
    }

    void OnEnable()         // when the slider is active and used...
    {
        _Slidervalue.value = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue, Sensitivityvalue);      // value is assigned to slider...

        Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue, Sensitivityvalue);        // get the value of sensitivity...
    }
	
	public void CheckSlidervaluefunc ()         // function that gets the value from slider 
    {
        PlayerPrefs.SetInt(Upgradepage.Sensitivityvalue, Mathf.CeilToInt(_Slidervalue.value));      // and stores it in player prefs...

        Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue);        // since we assign the value in player prefs ,....we get again to sensitivty value because it is used in playercontroller. (we cant access player controller from here)

        Debug.Log("_SLider value " + _Slidervalue.value+" Sensitivity : "+Sensitivityvalue);
	}
}
