using UnityEngine;

public class Storepage : MonoBehaviour {

    // THIS SCRIPT MANAGES THE STORE PAGE...

    public static Storepage Obj;        // instance of store page

    void Awake () {

        Obj = this;                     // assign the instance

        gameObject.SetActive(false);    // the page hides itself at start
    }

    public void Storeup()       // shows the store page
    {
        gameObject.SetActive(true);
    }
}
