using UnityEngine;

public class Enableobjectnow : MonoBehaviour {

    // WE USE THIS SCRIPT FOR GRANADE POINTER..WE INSTANTIATE A PREFAB AND RESPECTIVE POINT OBJECT WILL BE IN NON ACTIVE STATE, THE SECOND TIME WE INSTANTIATE , THIS SCRIPT ENABLES THE GRANADEPOINT IN IT...

    // THE POINTERS TARGETED OBJECTS IS ONLY ENABLED FOR A SHORT TIME (DISABLEIT.CS)

    public GameObject Objecttobeenabled;            // gameobject....

    // Use this for initialization
    void Awake () {

        Objecttobeenabled.SetActive(true);          // enables the give obj
	}
}
