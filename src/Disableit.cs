using UnityEngine;

public class Disableit : MonoBehaviour {

    // THIS SCRIPT JUST DISABLES THE TARGET GAMEOBJECT IN GIVEN TIME (USED FOR GRANADE POINTER)

    public float Timedelay = 0.15f;     // disable in it in this time....

	void OnEnable () {

        Invoke("Disableobjnow", Timedelay);         // invoke the function
	}

    void Disableobjnow()        // function to disable obj
    {
        gameObject.SetActive(false);
    }
}
