using System.Collections.Generic;
using UnityEngine;

public class UIcontrol : MonoBehaviour {

    // THIS SCRIPT KEEPS THE LEVEL DATA OF THE INGAME SCENE (SELECTED LEVEL, TARGET AND KILLS)...

    public static UIcontrol Obj;                                        // instance of ui control
    public static int Levelselected = 1;                                // selected level (from 1)
    public static int Leveltarget;                                      // no of ai players to kill in this level
    public static int Noofenemieskilled;                                // no of ai players killed in this level
    public int[] LevelHealthvalues;                                     // health value of ai players in each level
    public List<AIproperties> AllAIagents = new List<AIproperties>();   // all ai players alive in this level

    void Awake () {

        Obj = this;                 // assign the instance

        Leveltarget = 0;            // each level starts counting from 0

        Noofenemieskilled = 0;
    }
}
