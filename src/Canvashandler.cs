using UnityEngine;
using UnityEngine.UI;

public class Canvashandler : MonoBehaviour {

    // THIS SCRIPTS MANAGES THE CANVAS 

    void OnEnable()     // enables the functions...
    {
        GetComponent<Canvas>().enabled = true;

        GetComponent<GraphicRaycaster>().enabled = true;

        GetComponent<CanvasScaler>().enabled = true;
    }

    void OnDisable()        // disables the functionalities...
    {
        GetComponent<Canvas>().enabled = false;

        GetComponent<GraphicRaycaster>().enabled = false;

        GetComponent<CanvasScaler>().enabled = false;
    }
}
