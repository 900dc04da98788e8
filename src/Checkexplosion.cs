using UnityEngine;

public class Checkexplosion : MonoBehaviour {

    // THIS SCRIPT CHECKS WHETHER A BOMB EXPLODED IN CLOSE RANGE OF THE PLAYER (IT IS AVAILABLE ONLY IN INSTATIATED BOMBS)

    float dist;         // distance...

    void OnEnable()     // when this is enabled..
    {
        Invoke("CheckPlayer", 0.01f);       // invoke the function...
    }

    void CheckPlayer()      // check the distance of this bomb from player..
    {
        dist = Vector3.Distance(transform.position, playercontroller.Obj.transform.position);   // calculating the distance

        if (dist < 11 && !playercontroller.Obj.Finalbulletnow)  // if it is less than 11 (that too it shouldnt be the bullettoword)
        {
            playercontroller.Obj.DamagePlayer(30);                  // damage player

            playercontroller.Obj.Playercamanim.SetTrigger("Shake");     // shake camera
        }
    }
}
