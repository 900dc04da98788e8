using UnityEngine;
using TacticalAI;       // this is a plugin script

public class CreateAIplayer : MonoBehaviour {           // THIS SCRIPT CREATES  THE AI PLAYER...THOUGH WE HAVE 5 PREFABS , WE USE ONLY ONE

    public enum AItype { Followplayer, Tacticalplayer }     // different types of AI
    public AItype Currentplayertype;                        // current AI

    public GameObject Patrolingnode;                        // if the AI has patrol..we add patrol node here manually, else we dont care about this 

    public int AIplayerIndexvalue = 1;                      // which prefab we instantiate

    public int Healthvalue = 100;                           // healthvalue (each level we add some extra health to AI player)

    GameObject obj;                                         // instantiated player object
	
	void Awake () {
        AIplayerIndexvalue = Random.Range(1, 6);            // Takes random index of ai player

        obj = (GameObject)Instantiate(Resources.Load("AIplayer" + AIplayerIndexvalue), transform.position, transform.rotation);     // we create the respective ai player

        Healthvalue = UIcontrol.Obj.LevelHealthvalues[UIcontrol.Levelselected - 1];         // we take the specific no of healthvalue from ui control and assigns it...
    }

    void Start()        // since we need to assigned components in awake and then configure some game specific components in start..
    {
        if (obj.GetComponent<AIproperties>())           // if instantiated player has the ai properties
        {
            AIproperties _AIproperties = obj.GetComponent<AIproperties>();          // get the instantiated object and ai properties

            _AIproperties._Healthscriptref.health = Healthvalue;                    // assigns the health valuxe..

            if (Patrolingnode)                                                      // if patroling is there
            {
                _AIproperties._Basescriptref.patrolNodes[0] = Patrolingnode.transform;      // assign the patrolling node (manually)
            }

            if (Currentplayertype == AItype.Followplayer)       // if it has ai type as followplayer
            {
                _AIproperties._Basescriptref.myAIType = BaseScript.AIType.Berserker;        // which means - it doesnt plan any tactics and openly addvace move in open side (and shoot)

                if(Patrolingnode != null)           // if the patrol node is not null 
                {
                    _AIproperties._Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Patrol;     // Behave like patrol..
                }
                else
                {
                    _AIproperties._Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Wander;     // Open walking against target(we dont provide patrol now..because we place the AI in a close area)
                }
                

                _AIproperties._Coverfinderref.currentCoverSeekMethod = CoverFinderScript.CoverSeekMethods.AdvanceTowardsTarget;        // the function is to get the cover at place in side

                _AIproperties._Coverfinderref.minDistBetweenLastCover = 20;     // not used

                _AIproperties._Coverfinderref.minCoverDistFromEnemy = 5;        // minimum distance from enemy

                _AIproperties._Coverfinderref.maxCoverDistFromEnemy = 10;       // maximum distance from enemy

                _AIproperties._Coverfinderref.maxDistToCover = 999;             // no maximum cover

                _AIproperties._Coverfinderref.minDistToAdvance = 5;             // walkrange..
            }

            if (Currentplayertype == AItype.Tacticalplayer)     // if it has ai type as Tacticalplayer
            {
                _AIproperties._Basescriptref.myAIType = BaseScript.AIType.Tactical;         // which means - it plans tactics momentarily and finds cover and position nearest to cover and tries to take targeting...

                if (Patrolingnode != null)           // if the patrol node is not null 
                {
                    _AIproperties._Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Patrol;     // Behave like patrol...
                }

                else
                {
                    _AIproperties._Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Search;     // Open walking against target (we dont provide patrol now..because we place the AI in a close area)
                }


                _AIproperties._Coverfinderref.currentCoverSeekMethod = CoverFinderScript.CoverSeekMethods.AdvanceTowardsTarget;        // the function is to get the cover at place in side

                _AIproperties._Coverfinderref.maxDistToCover = 20;                  // max dist to cover

                _AIproperties._Coverfinderref.minDistBetweenLastCover = 20;         // not used

                _AIproperties._Coverfinderref.minCoverDistFromEnemy = 5;            // minimum distance from enemy

                _AIproperties._Coverfinderref.maxCoverDistFromEnemy = 10;           // maximum distance from enemy

                _AIproperties._Coverfinderref.minDistToAdvance = 5;                 // walkrange..
            }

            UIcontrol.Leveltarget++;            // increnemt the target....Too note ai Levels
        }
    }

    void OnDrawGizmos()         // just to show AI pos in editor...
    {
        Gizmos.color = Color.red;

        Gizmos.DrawSphere(transform.position, 1);
    }
}
