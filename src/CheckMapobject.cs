using UnityEngine;

public class CheckMapobject : MonoBehaviour {

    // THIS SCRIPT IS ATTACHED TO ALL THE AI PLAYERS AND HAVE THE RESPECTIVE SPRITE TO SHOW THE PLAYER ANYWHERE....EVEN IT IS IN OUTSIDE OF CAMEREA..

    [HideInInspector]
    public GameObject Playerobj;            // player object...
    public GameObject Iconobj;              // icon objec

    public bool DontChecknow;               // to check the ai player is alive or dead

    Vector3 playerpos;                      // position...
    Vector3 newpos;                         // new pos..

	void Start () {

        Iconobj.transform.position = transform.position;    // sets the icon position to ai player

        if (playercontroller.Obj)           // if playercontroller instance is there...
        {
            Playerobj = playercontroller.Obj.gameObject;    // player obj assigned
        }

        Iconobj.transform.parent = null;    // sets the parent to null...
	}
	
	void LateUpdate () {
	    if(DontChecknow)        // if its true
        {
            return;             // dont check further
        }

        playerpos = Playerobj.transform.position - transform.position;      // subtracting player pos from ai pos....( i just want to check the magnitude)

        newpos = Vector3.ClampMagnitude(playerpos, 38);             // clamping 

        Iconobj.transform.position = Playerobj.transform.position - newpos;     // subtracting those to get proper place..
	}
}
