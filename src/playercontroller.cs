using UnityEngine;

public class playercontroller : MonoBehaviour {

    // THIS SCRIPT IS ATTACHED TO THE MAIN PLAYER...THE AI PLAYERS AIM AT IT AND GRANADES DAMAGE IT...

    public static playercontroller Obj;         // instance of the main player
    public GameObject Lookobj;                  // ai players aim their guns at this object
    public Animator Playercamanim;              // animator of the player camera (shake)
    public int Healthvalue = 100;               // health value of the player
    public bool Finalbulletnow;                 // true when the final bullet of the level is running

    void Awake () {

        Obj = this;         // assign the instance
    }

    public void DamagePlayer(int damagevalue)       // function to damage the player...
    {
        Healthvalue -= damagevalue;
    }

    public void Enablefinalbulletnow()      // the last ai player of the level is dead..start the final bullet
    {
        Finalbulletnow = true;
    }
}
