using UnityEngine;

public class Finalbullet : MonoBehaviour {

    // THE FINAL BULLET OF THE LEVEL FLIES TO THE LAST AI PLAYER...

    public static Vector3 Finalcharacterpos;        // position of the last ai player
}
