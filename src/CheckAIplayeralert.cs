using UnityEngine;

public class CheckAIplayeralert : MonoBehaviour {

    // THE SCRIPT ALERTS AND SENDS MESSAGES TO THE AI CHARACTERS IN THE RANGE...THIS CAN ATTACH TO ANY COLLIDERS...

	void Start () {
	    
	}

    void OnTriggerEnter(Collider col)       // if a collider touches this...
    {
        if(col.gameObject.layer == 10)      //and if hits the AI player...
        {
            col.transform.root.SendMessageUpwards("Alertplayernow", SendMessageOptions.DontRequireReceiver);    // alerts all ai player...
        }
    }
}
