using UnityEngine;
using UnityEngine.AI;

public class AIplayercontrol : MonoBehaviour
{
    public enum AIplayerstate { Idle, Walk, Run, Shoot, Dead, ShootingIdle, Hide }
    public AIplayerstate Currentstate;                          // state container
    public NavMeshAgent Currentagent;                           // returns the current navmesh agent
    public Animator Currentanim;                                // current animator of this gameobject
    public float walkspeed = 2;                                 // speed of walking
    public float runspeed = 4;                                  // speed of running
    public bool Iswalkable;                                     // checks if this ai is allowed to walk or run
    public Rigidbody[] Allragdollobjects;                       // all ragdoll objects
    public int Healthvalue = 100;                               // health value of this gameobject
    private int Initialhealth;                                  // ai health and with bullet we decrease the health (for headshot)
    private Vector3 initialpos;                                 // to manage spawn point
    public bool IsDead;                                         // to check this character dead or not
    public Transform Hidepointcontainer;                        // to get hidepoints 
    public Transform[] Hidepoints;                              // hide pos...
    public Transform Shootparticles;                    // to manage shooting particles of ai
    public GameObject CheckAIplayerstatus;                     // creates ray to check player dead or shoot
    private float Idletimervalue;                               // idle time..
    public float Idletime = 3;                                  // idle time..
    public float Walktimervalue = 5;                            // walking time value...
    public float Runtimervalue = 4;                             // running time value..
    private float Shoottimervalue;                              // shoottime put to value...
    public float Shoottime = 8;                                 // shoot time...
    private float Shootidletimervalue;                          // shooteridle time...
    float Shootidletime = 2;                                    // shooteridle time
    private float Hidetimervalue;                               // sit time...
    float Hidetime = 3;                                         // sit time value..
    public bool Isshooting;                                     // to check is shooting
    private int shootingtype = 1;                               // which shooting animation is currently playing (stand=1 sit=2)
    public bool IsAttacked;                                     // to check the ai is attacked by player
    public bool Issit;                                          // to check player is sit (playing)
    private playercontroller Mainplayerobj;                     // object of main player...
    private RaycastHit hit;                                     // raycast hit data...
    private Vector3 rot;                                        // used for player rotation to target
    private Vector3 Newdir;                                     // using to manage rotation
    public bool Shootnow;                                       // check is shooting
    public Transform Spine;                                     //spine bone...
    public GameObject righhandpos;                              // right hd pos of AI
    public GameObject Lefthandpos;                              // left hand pos of ai
    public GameObject Lookposobj;                               // lk pos..
    public GameObject Gunobj;                                   // gun obj..
    public Vector3 Lookpos;                                     // //x48.3 y85.599 z-50
    public Vector3 Ik_lookpos;                                  // y=85.599
    public Vector3 offset;                                      // to shoot from left hand as well as right hand
    public GameObject Normalpositionobj;
    public GameObject Aimpositionobj;
    public GameObject Sitaimpositionobj;
    public Transform chestbone;                                 // chest bone
    public Vector3 chestboneangles;                             // bone angles
    private Vector3 rot1;                                       // rotation
    private Vector3 Newdir1;                                    // rotation
    void Start()
    {
        Enableragdollstatus(true);                              // sets the ragdoll state

        Initialhealth = Healthvalue;                            // reassigns initial health value to this ai

        initialpos = transform.position;                        // intial pos of this gameobject

        if (playercontroller.Obj)                               // if playercontroller instance is there
        {
            Mainplayerobj = playercontroller.Obj;               // fetch the main player object and assign to current
        }

        int count = 0;                                          // taka a temp variable

        Hidepoints = new Transform[3];                          // create the hide poin array object 

        foreach (Transform Hidepos in Hidepointcontainer.transform)     // get all the hide points from its container
        {
            Hidepoints[count] = Hidepos;                        // assign to hidepoint 
            count++;                                            // increment the value of count
        }

        Currentanim.SetTrigger("Idle"+ Random.Range(1,3));              // plays idle animation

        InvokeRepeating("CheckAIplayerstatusfunc", 1, 1);               // invokes the function to check the player is behind or not

        ChangeNormalposition();     // normal position when ai is idle
    }

    void Update()
    {
        if (IsDead)  // if ai is dead return the update function 
        {
            return;
        }

        switch (Currentstate)
        {
            case AIplayerstate.Idle:

                Idlemode();     // call idle function

                break;

            case AIplayerstate.Walk:

                Walkmode();     // call walk function...

                break;

            case AIplayerstate.Run:

                Runmode();      // call run function...

                break;

            case AIplayerstate.Shoot:

                Shootmode();    // call the shoot function..

                break;

            case AIplayerstate.ShootingIdle:

                ShootingIdlestate();    // Idle state...

                break;

            case AIplayerstate.Hide:

                Hidemode();     // call the hide function...

                break;
        }

        if (Input.GetKeyDown(KeyCode.Space))        // checks the pressed key
        {
            Currentstate = AIplayerstate.Shoot;                             // changes the current state

            Shootparticles.gameObject.SetActive(true);                      // enables the main shooting particles...
        }
    }

    void CheckAIplayerstatusfunc()              // function to check AI plyer
    {
        if (!IsAttacked && Physics.Raycast(CheckAIplayerstatus.transform.position, CheckAIplayerstatus.transform.forward, out hit, 5) && hit.transform.gameObject.layer == 10 && hit.transform.root.GetComponent<AIplayercontrol>() && hit.transform.root.GetComponent<AIplayercontrol>().IsDead)
        {
            Alertplayernow();   // calls alertplayer now...

            CancelInvoke("CheckAIplayerstatusfunc");    // cancel the invoke
        }
    }

    void Idlemode()
    {
        Idletimervalue += Time.deltaTime;       // idle value increments with deltatime

        Currentanim.SetTrigger("Idle1");        // plays idle animation

        if(Idletimervalue >= Idletime)          // if timer is greater than idle time...
        {
            Idletimervalue = 0;                 // reset to 0;

            Currentstate = AIplayerstate.Walk;  // change to walk mode

            Getrandompoint();                   // get new point to walk...
        }
    }

    void Walkmode()
    {
        if (!Iswalkable)
        {
            return; 
        }

        Currentagent.speed = walkspeed;     // update current speed

        Currentanim.SetTrigger("Walk");     // play walk animation...

        if (CheckDestinationreach())        // if destination reaches...
        {
            Currentagent.speed = 0;                                 // speed =0

            Currentstate = AIplayerstate.Idle;                      //change to idle mode

            Currentanim.SetTrigger("Idle" + Random.Range(1, 3));    // plays idle animation
        }
    }

    void Runmode()
    {
        if (!Iswalkable)
        {
            return;
        }

        Currentagent.Resume();  // resume from current place...

        Currentagent.speed = runspeed;    // current speed

        Currentanim.SetTrigger("Run");    // play run animation

        if (CheckDestinationreach())      // if destination reaches...
        {
            Currentstate = AIplayerstate.Idle;        // set to idle mode..
        }
    }

    void Shootmode()
    {
        Shoottimervalue += Time.deltaTime;      // shoot timer..

        Currentanim.SetTrigger("Shoot"+shootingtype);

        Shootnow = true;            // starts shoot

        rot = Mainplayerobj.transform.position - transform.position;
        
        Newdir = Quaternion.LookRotation(rot).eulerAngles;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(Newdir), Time.deltaTime * 25);

        if (Shootnow)           // if the shootnow starts
        {
            Enableshootingmode();       // enables shooting
        }

        else
        {
            Disableshootingmode();            // stop shooting
        }
        
        if (Shoottimervalue >= Shoottime)          // if value is greater than shoot time
        {
            // stop shooting

            Shootnow = false;

            Debug.Log("Shooting stopped...");

            Shoottimervalue = 0;                                    // reset shoot timer...

            int randomactionvalue = 70;                                 // action value...

            if(randomactionvalue < 50)
            {
                Currentstate = AIplayerstate.ShootingIdle;                      // change to shooting idle mode..
            }
            else
            {
                Currentstate = AIplayerstate.Hide;                              // change to hide mode...
            }

            Disableshootingmode();      // disables shooting...

            DisableShootnow();          // disables shootnow... 

            ChangeNormalposition();     // change normal...
        }
    }

    void ShootingIdlestate()
    {
        Shootidletimervalue += Time.deltaTime;      // shooting idle timer..

        if(Shootidletimervalue>= Shootidletime)     // if the timer is greater than shoot idle time
        {
            Shootidletimervalue = 0;                        // reset shoot idle timer..
           
            Currentstate = AIplayerstate.Shoot;             // change to shoot mode...

            Enableshootingmode();                           // enables the shooting mode...
        }


        if (shootingtype == 1)      // If shooting type was 1
        {
            Currentanim.SetTrigger("ShootingIdle1");                // start idle with gun...
        }

    }

    void Hidemode()     // function to hide ai...
    {
        Shootnow = false;   // doesnt check shoot now...

        Currentagent.SetDestination(Hidepoints[0].transform.position);      // move ai to hide...

        if (Currentagent.remainingDistance > 0.5f)
        {
            Currentanim.SetTrigger("Run");                                          // play run animation

            Currentagent.speed = 10f;                                                // adjust the speed..
        }

        if (CheckDestinationreach())                                                // if destination reaches...
        {
            Debug.Log("Hide now...");

            Currentagent.speed = 0;                                         // make speed 0

            if (!Issit)                                                     // if ai is not sitting
            {
                Currentanim.SetTrigger("Standtosit");                       // play stand to sit animation
            }

            Hidetimervalue += Time.deltaTime;                               // hide timer te=value

            if(Hidetimervalue >= Hidetime)                                  // if the timer is greater than hide time
            {
                Hidetimervalue = 0;                                                                 // reset sit timer

                Currentstate = AIplayerstate.Shoot;                                                 // back to shoot state

                ChangeAimposition(); // change gun position
            }
        }
    }

    public void Enableshootingmode()        // enables the shooting mode..
    {
        Isshooting = true;

        Shootparticles.gameObject.SetActive(true);
    }

    public void Disableshootingmode()       // disable shooting mode..
    {
        Isshooting = false;

        Shootparticles.gameObject.SetActive(false);
    }

    void Deadmode()
    {

    }

    void Getrandompoint()       // function to change target
    {
        Currentstate = AIplayerstate.Walk;  // make to walk mode

        Currentagent.SetDestination(Random.insideUnitSphere * Random.Range(20, 30) + initialpos);    // assigns random point
    }

    bool CheckDestinationreach()        // function to check destination obj rach
    {
        if (!Currentagent.pathPending && Currentagent.remainingDistance <= 0.5f)         // if the path is ready and destination reaches
        {
            return true;                                    // return true
        }

        else
        {
            return false;
        }
    }

    void CheckHealth()      // funbnction to check health of ai player
    {
        if (IsDead)     // if is Dead is enabled
        {
            return;     // return the update function
        }

        Healthvalue -= 10;

        if(Healthvalue <= 0)                    // if health value is less than 0
        {
            IsDead = true;                      // assign bool as dead
            
            Currentstate = AIplayerstate.Dead;  // make to dead state...

            Currentanim.enabled = false;        // disable animator...

            Currentagent.enabled = false;       // disable agent...

            Disableshootingmode();              // shooting is disabled...

            UIcontrol.Noofenemieskilled += 1;   // no of enemies killed..

            if (UIcontrol.Leveltarget != UIcontrol.Noofenemieskilled)   // if we havent reached the level h
            {
                Deadactionnow();    // dead action
            }

            else                           // else level is finished...
            {
                Mainplayerobj.Enablefinalbulletnow();

                Finalbullet.Finalcharacterpos = transform.position;         // sets position of last ai player
            }
        }

        if(shootingtype == 2 || Currentstate == AIplayerstate.Hide) // if shooting type is 2 (HIT ANIMATION)
        {
            Currentanim.SetTrigger("Sithit");
        }

        else if(shootingtype == 1)
        {
            Currentanim.SetTrigger("Standhit");
        }

        if(!IsAttacked) // if is atacked is false...
        {
            IsAttacked = true;

            shootingtype = 2;                                   // shoot and sit

            if (shootingtype == 2)
            {
                Currentanim.SetTrigger("Sit");
            }

            Currentstate = AIplayerstate.Shoot;                 // Current state is shoot

            Currentagent.speed = 0;                             // speed = 0

            ChangeAimposition(); // change gun position
        }
    }

    public void CheckHeadShot()      // function to check health of ai player
    {
        if (IsDead)     // if is Dead is enabled
        {
            return;     // return the update function
        }

        Healthvalue -= Initialhealth;   // kill the ai player

        if (Healthvalue <= 0)                    // if health value is less than 0
        {
            IsDead = true;                      // assign bool as dead

            Currentstate = AIplayerstate.Dead;  // make to dead state...

            Currentanim.enabled = false;        // disable animator...

            Currentagent.enabled = false;       // disable agent...

            Disableshootingmode();              // shooting is disabled...

            UIcontrol.Noofenemieskilled += 1;   // no of enemies killed..

            if (UIcontrol.Leveltarget != UIcontrol.Noofenemieskilled)   // if we havent reached the level h
            {
                Deadactionnow();    // dead action
            }

            else                           // else level is finished...
            {
                Mainplayerobj.Enablefinalbulletnow();

                Finalbullet.Finalcharacterpos = transform.position;         // sets position of last ai player
            }
        }

        if (!IsAttacked) // if is atacked is false...
        {
            IsAttacked = true;

            shootingtype = 1;                                   // Only shoot

            Currentstate = AIplayerstate.Shoot;                 // Current state is shoot

            Currentagent.speed = 0;                             // speed = 0
        }
    }

    public void Deadactionnow()     // function for ragdolling the player...
    {
        Enableragdollstatus(false);

        for (int i = 0; i < Allragdollobjects.Length; i++)
        {
            Allragdollobjects[i].AddForce(Mainplayerobj.transform.forward* Allragdollobjects[i].mass* Random.Range(200,300), ForceMode.Force);
        }
    }

    void Enableragdollstatus(bool status)   // function to enable ragdoll status of ai player
    {
        for(int i = 0; i < Allragdollobjects.Length; i++)
        {
            Allragdollobjects[i].isKinematic = status;
        }
    }

    public void Enableshootnow()        // function to enable shootnow..
    {
        Shootnow = true;
    }

    public void DisableShootnow()       // function to disable shootnow...
    {
        Shootnow = false;
    }

    public void Alertplayernow()    // function to alertplayer
    {
        if (!IsAttacked)                // if ai is attacked we wont call it again
        {
            IsAttacked = true;

            shootingtype = 1;                                   // Only shoot

            Currentstate = AIplayerstate.Shoot;                 // Current state is shoot

            Currentagent.speed = 0;                             // speed = 0

            Collider[] hitColliders = Physics.OverlapSphere(transform.position, 50f);   // we have to send messages to all nearest enemies

            for (int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].gameObject.layer == 10)
                {
                    hitColliders[i].transform.root.SendMessageUpwards("Alertplayernow", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    private void OnAnimatorIK()     // we use animator ik to shoot from right hand as well as left hand
    {
        if (IsDead)     // if ai is dead
        {
            return;     // return 
        }
        
        Currentanim.SetIKPositionWeight(AvatarIKGoal.RightHand, 15);            // right hand position
        Currentanim.SetIKPositionWeight(AvatarIKGoal.LeftHand, 15);             // left hand position
        Currentanim.SetIKPosition(AvatarIKGoal.RightHand, righhandpos.transform.position);      // right hand sorts
        Currentanim.SetIKPosition(AvatarIKGoal.LeftHand, Lefthandpos.transform.position);       // left hand sorts
        Currentanim.SetIKRotationWeight(AvatarIKGoal.LeftHand, 5);              // sets the rotation weight
        Currentanim.SetIKRotationWeight(AvatarIKGoal.RightHand, 5);             // sets the rotation weight
        Currentanim.SetIKRotation(AvatarIKGoal.RightHand, righhandpos.transform.rotation);  // assigns rotation of righthand
        Currentanim.SetIKRotation(AvatarIKGoal.LeftHand, Lefthandpos.transform.rotation);   // assigns rotation of lefthand

        if (Shootnow)       // if it is shooting
        {
            Gunobj.transform.LookAt(Mainplayerobj.Lookobj.transform);   // looks at the player

            offset.z = Mainplayerobj.transform.position.y - transform.position.y;   // some extra rotation values and adding it to a vector 3

            Debug.Log("Exists in this...");
        }

        Currentanim.SetBoneLocalRotation(HumanBodyBones.Chest, Quaternion.Euler(offset));       // chest
        Currentanim.SetBoneLocalRotation(HumanBodyBones.Head, Quaternion.Euler(offset));        // head
    }

    void ChangeNormalposition()     // to change the positions when ai is not in combat mode
    {
        Gunobj.transform.position = Normalpositionobj.transform.position;

        Gunobj.transform.rotation = Normalpositionobj.transform.rotation;

        offset = Vector3.zero;
    }

    void ChangeAimposition()        // to change the positions when ai is in combat mode
    {
        Gunobj.transform.position = Aimpositionobj.transform.position;

        Gunobj.transform.rotation = Aimpositionobj.transform.rotation;

        offset.x = 30;
        offset.y = 0;
    }

    public void Enablesitnow()      // function to enable sitnow...
    {
        Issit = true;       // enable sit
    }
}
