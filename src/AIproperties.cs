using UnityEngine;
using TacticalAI;

public class AIproperties : MonoBehaviour {

    // WE JUST STORE ALL THE GAMESPECIFIC COMPONENTS OF AI PLAYER IN THIS SCRIPT 

    public enum Bullettype
    {
        Rifle,
        Smg,
        Sniper,
        Shotgun
    }

    public enum Granadetype
    {
        Granade1,
        Granade2
    }

    public Bullettype _Currentbullettype;   // current bullet type
    public Granadetype _currentgranade;     // current granade type

    public Animator AIanim;

    [Header("AI Properties")]
    public BaseScript _Basescriptref;
    public RotateToAimGunScript _Rotatetoaimref;
    public SoundScript _Soundscriptref;
    public CoverFinderScript _Coverfinderref;
    public GunScript _Gunscript;
    public AnimationScript _Animationscriptref;
    public TargetScript _Targetscriptref;
    public HealthScript _Healthscriptref;

    [Header("GunEffects")]
    public GameObject Guneffects;

    void Awake()        // function to initialize...
    {
        switch (_Currentbullettype)         // which bullet type is it
        {
            case Bullettype.Rifle:
                GetComponent<GunScript>().Bullettypevalue = 0;          // gunscript bullettype value assigned to each cases...
                break;

            case Bullettype.Shotgun:
                GetComponent<GunScript>().Bullettypevalue = 1;
                break;

            case Bullettype.Smg:
                GetComponent<GunScript>().Bullettypevalue = 2;
                break;

            case Bullettype.Sniper:
                GetComponent<GunScript>().Bullettypevalue = 3;
                break;
        }

        _Basescriptref = GetComponent<BaseScript>();
        _Rotatetoaimref = GetComponent<RotateToAimGunScript>();
        _Soundscriptref = GetComponent<SoundScript>();
        _Coverfinderref = GetComponent<CoverFinderScript>();
        _Gunscript = GetComponent<GunScript>();
        _Animationscriptref = GetComponent<AnimationScript>();
        _Targetscriptref = GetComponent<TargetScript>();
        _Healthscriptref = GetComponent<HealthScript>();

        _Gunscript._AIpropertiesref = this;         // sets the ai properties reference in ai player..
    }


	void Start () {

        if (UIcontrol.Obj)      // if ui control has an instance
        {
            UIcontrol.Obj.AllAIagents.Add(this);        // adds the ai player to a list helps to reward the player
        }

    }

    // function to disable all functionalities attached to ai player...
    public void Disableallcomponents()  // disables all funcitonalities attached with ai player..
    {
        _Basescriptref.enabled = false;     // basescript is disabled

        _Rotatetoaimref.enabled = false;

        _Soundscriptref.enabled = false;

        _Coverfinderref.enabled = false;

        _Gunscript.enabled = false;

        _Animationscriptref.enabled = false;

        _Targetscriptref.enabled = false;

        AIanim.enabled = false;

        Guneffects.SetActive(false);        // gun effects are disabled
    }

    public void Disablemapicon()        //function to disable the ai playericon in map but once when ai player is dead...
    {
        if (GetComponent<CheckMapobject>())      // if ai player has checkmap component
        {
            GetComponent<CheckMapobject>().Iconobj.SetActive(false);        // disable icon 

            GetComponent<CheckMapobject>().DontChecknow = true;             // we should not check now..
        }

        Guneffects.SetActive(false);        // gun effects are disabled

        if (UIcontrol.Obj)      // if ui control has an instance
        {
            UIcontrol.Obj.AllAIagents.Remove(this);        // removes the ai player to a list helps to reward the player
        }
    }

    // function to enable all functionalities attached to ai player...
    public void Enableallcomponents()  // enables all funcitonalities attached with ai player..
    {
        _Basescriptref.enabled = true;

        _Rotatetoaimref.enabled = true;

        _Soundscriptref.enabled = true;

        _Coverfinderref.enabled = true;

        _Gunscript.enabled = true;

        _Animationscriptref.enabled = true;

        _Targetscriptref.enabled = true;

        AIanim.enabled = true;
    }
}
