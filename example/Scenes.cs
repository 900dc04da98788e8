/*
 * Builds the game's two scenes and five AI prefabs in code and registers them by name, so loading
 * one runs its builder. Make creates every object, optionally under a parent at a local offset and
 * inactive, and Label puts a Text on such an object. Menu and Ingame attach the game's components
 * and fill the fields those scripts read. Enemy and AIplayer assemble the two kinds of AI
 * character.
 */
using System.Collections.Generic;
using TacticalAI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scenes "Menu" and "Ingame" and the prefabs "AIplayer1".."AIplayer5", built in code as the engine
// would load them: blank placeholder objects with the game's own components, wired as an inspector would.
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("Menu", Menu);
        SceneManager.Register("Ingame", Ingame);
        // Index i becomes prefab AIplayer(i + 1), so AIplayer3 fires Sniper bullets and AIplayer5
        // repeats Rifle.
        AIproperties.Bullettype[] bullets = { AIproperties.Bullettype.Rifle, AIproperties.Bullettype.Smg, AIproperties.Bullettype.Sniper, AIproperties.Bullettype.Shotgun, AIproperties.Bullettype.Rifle };
        for (int i = 0; i < bullets.Length; i++)
        {
            // A fresh local each pass gives every lambda its own bullet type rather than one
            // shared loop variable.
            AIproperties.Bullettype bullet = bullets[i];
            // Every prefab object is named plain "AIplayer", without its number.
            Resources.Register("AIplayer" + (i + 1), () => AIplayer("AIplayer", bullet));
        }
    }

    /// <summary>
    /// Without a parent the object is a scene root; the position is local, so with a parent it is
    /// an offset from that parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent ? parent.transform : null;
        // Lookobj at (0, 1.6, 0) under Player, for example, sits 1.6 above the player wherever the
        // player moves.
        obj.transform.localPosition = new Vector3(x, y, z);
        obj.SetActive(active);
        return obj;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static void Menu()
    {
        var menu = Make("Menupage").AddComponent<Menupage>();
        menu.Bgimage = Make("Bgimage").AddComponent<Image>();
        menu.Upgradebg = new Sprite { name = "Upgradebg" };
        menu.Bganimimage = Make("Bganim").AddComponent<Image>();
        menu.AudiosourceMenu = Make("Menumusic").AddComponent<AudioSource>();
        menu.Selectionaudiosource = Make("Selectionmusic").AddComponent<AudioSource>();
        menu.Selectionaudiosource.mute = true;
        menu.Buttonaudiosource = Make("Buttonsound").AddComponent<AudioSource>();
        // Fade starts inactive; Menupage.Showfadeobj turns it on.
        menu.Fadeobj = Make("Fade", active: false);
        menu.Fadeobj.AddComponent<Disableit>();
        Make("AdManager").AddComponent<AdManager>();

        var page = Make("Upgradepage").AddComponent<Upgradepage>();
        GameObject go = page.gameObject;
        page.Setanim = go.AddComponent<Animator>();
        page.Upgradecam = Make("Upgradecam");
        page.Buytbutton = Make("Buybutton", go);
        page.Playbutton = Make("Playbutton", go);
        page._Pricetext = Label("Pricetext", go);
        page.Availablecahtext = Label("Cashtext", go);
        page.Assignpower = Label("Powertext", go);
        page.Assigndamage = Label("Damagetext", go);
        page.Assignbullets = Label("Bulletstext", go);
        page.Nextbutton = Make("Nextbutton", go).AddComponent<Image>();
        page.Previousbutton = Make("Previousbutton", go).AddComponent<Image>();
        page.Colorvalue = new Color(0.2f, 0.4f, 0.8f);
        // Allweapons starts inactive, so the twenty gun objects made under it are inactive in the
        // hierarchy too.
        page.Allweapons = Make("Allweapons", active: false);
        page.Gunanim = page.Allweapons.AddComponent<Animator>();
        page.Bikescosts = new int[20];
        page.UpgradeWeapons = new Upgradepage.Weapons[20];
        page.Allguns = new List<GameObject>();
        // The three arrays are filled in step, so index i describes the same gun; index 3 costs
        // 1500 with power 250, damage 50 and 36 bullets, and index 0 costs nothing.
        for (int i = 0; i < 20; i++)
        {
            page.Bikescosts[i] = i * 500;
            page.UpgradeWeapons[i] = new Upgradepage.Weapons { Powervalue = 100 + i * 50, Damage = 20 + i * 10, Bullets = 30 + i * 2 };
            page.Allguns.Add(Make("Gun" + i, page.Allweapons));
        }
        page.Loadingset = Make("Loadingset", active: false);
        page.Loadingtext = Label("Loadingtext", page.Loadingset);
        page.Randomloadingtexts = new[] { "Aim for the head", "Take cover to reload", "A grenade reaches behind walls" };
        page.UpgradeweaponPopuponj = Make("UpgradeWeaponPopup", active: false);
        page.Upgradecamera = Make("UpgradeWeaponcam", active: false);
        page.Gundamagevalue = Label("Gundamagetext", page.UpgradeweaponPopuponj);

        // These pages hide themselves in their Awake and are shown by their own methods.
        Make("Storepage").AddComponent<Storepage>();
        Make("Missionselectionpage").AddComponent<Missionselectionpage>();
        Make("Daynightmodeselection").AddComponent<Daynightmodeselection>();
        Make("Modeselectionpage").AddComponent<Modeselectionpage>();

        // Settings starts inactive, with its slider as a child.
        var settings = Make("Settings", active: false).AddComponent<Checkslidervalue>();
        settings._Slidervalue = Make("Sensitivityslider", settings.gameObject).AddComponent<Slider>();
        // Hooking the slider to the settings method means the "slide" command, which invokes
        // onValueChanged, reaches CheckSlidervaluefunc.
        settings._Slidervalue.onValueChanged = settings.CheckSlidervaluefunc;

        var canvas = Make("Canvas");
        canvas.AddComponent<Canvashandler>();
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        canvas.AddComponent<CanvasScaler>();
    }

    static void Ingame()
    {
        // Five health values, one for each level.
        Make("UIcontrol").AddComponent<UIcontrol>().LevelHealthvalues = new[] { 150, 200, 250, 300, 350 };

        var player = Make("Player").AddComponent<playercontroller>();
        player.Lookobj = Make("Lookobj", player.gameObject, 0, 1.6f, 0);
        player.Playercamanim = Make("Playercam", player.gameObject, 0, 1.6f, 0).AddComponent<Animator>();

        // The two enemies stand 3 apart on the z axis, so their hide points sit at z 26 and 29.
        Enemy("Enemy1", 0, 20);
        Enemy("Enemy2", 0, 23);

        // The follow-type spawn point is at x -15 with its patrol node 10 further along z; the
        // tactical one mirrors it at x 15.
        var follow = Make("Spawnpoint1", null, -15, 0, 40).AddComponent<CreateAIplayer>();
        follow.Currentplayertype = CreateAIplayer.AItype.Followplayer;
        follow.Patrolingnode = Make("Patrolnode", null, -15, 0, 50);
        Make("Spawnpoint2", null, 15, 0, 40).AddComponent<CreateAIplayer>().Currentplayertype = CreateAIplayer.AItype.Tacticalplayer;

        // Physics.CheckTriggers sends OnTriggerEnter to both objects when another collider comes
        // within the sum of radii, so an enemy of radius 1 sets it off within 2 units of (60, 0,
        // 0).
        var trigger = Make("Alerttrigger", null, 60, 0, 0);
        trigger.AddComponent<CheckAIplayeralert>();
        var zone = trigger.AddComponent<Collider>();
        zone.isTrigger = true;
        zone.radius = 1;

        // The grenade, the pointer and the pointer's target all start inactive.
        Make("Grenade", active: false).AddComponent<Checkexplosion>();
        var pointer = Make("Grenadepointer", active: false).AddComponent<Enableobjectnow>();
        pointer.Objecttobeenabled = Make("Grenadepoint", active: false);
        pointer.Objecttobeenabled.AddComponent<Disableit>();
    }

    // An own AI enemy on layer 10, facing +z, with its hide points 6 units ahead.
    static void Enemy(string name, float x, float z)
    {
        var go = Make(name, null, x, 0, z);
        go.layer = 10;
        var ai = go.AddComponent<AIplayercontrol>();
        ai.Currentagent = go.AddComponent<NavMeshAgent>();
        ai.Currentanim = go.AddComponent<Animator>();
        // This radius-1 sphere lets Physics.Raycast and OverlapSphere find the enemy.
        go.AddComponent<Collider>().radius = 1;
        ai.Iswalkable = true;
        ai.Allragdollobjects = new[] { Make(name + "spine", go, 0, 1.2f, 0).AddComponent<Rigidbody>(), Make(name + "legs", go, 0, 0.5f, 0).AddComponent<Rigidbody>() };
        // The container is a root rather than a child, so the hide points stay put when the enemy
        // moves.
        var hidepoints = Make(name + "hidepoints", null, x, 0, z + 6);
        for (int i = 0; i < 3; i++)
        {
            // The three points lie at local x -2, 0 and 2 across the container.
            Make(name + "hidepoint" + i, hidepoints, i * 2 - 2, 0, 0);
        }
        ai.Hidepointcontainer = hidepoints.transform;
        // Shot particles start inactive, just ahead of the chest.
        ai.Shootparticles = Make(name + "particles", go, 0, 1.4f, 0.8f, false).transform;
        ai.CheckAIplayerstatus = Make(name + "ray", go, 0, 0.5f, 0.5f);
        ai.righhandpos = Make(name + "righthand", go, 0.3f, 1.3f, 0.3f);
        ai.Lefthandpos = Make(name + "lefthand", go, -0.3f, 1.3f, 0.3f);
        // Gun and normal position share one offset; the aim position is higher and further
        // forward.
        ai.Gunobj = Make(name + "gun", go, 0.3f, 1, 0.2f);
        ai.Normalpositionobj = Make(name + "normalpos", go, 0.3f, 1, 0.2f);
        ai.Aimpositionobj = Make(name + "aimpos", go, 0.2f, 1.4f, 0.4f);
        go.AddComponent<CheckMapobject>().Iconobj = Make(name + "icon", go);
    }

    /// <summary>
    /// The name also prefixes the children, giving AIplayerguneffects and AIplayericon.
    /// </summary>
    static GameObject AIplayer(string name, AIproperties.Bullettype bullet)
    {
        var go = Make(name);
        var ai = go.AddComponent<AIproperties>();
        ai._Currentbullettype = bullet;
        // patrolNodes holds one empty entry.
        go.AddComponent<BaseScript>().patrolNodes = new Transform[1];
        go.AddComponent<RotateToAimGunScript>();
        go.AddComponent<SoundScript>();
        go.AddComponent<CoverFinderScript>();
        go.AddComponent<GunScript>();
        go.AddComponent<AnimationScript>();
        go.AddComponent<TargetScript>();
        go.AddComponent<HealthScript>();
        ai.AIanim = go.AddComponent<Animator>();
        ai.Guneffects = Make(name + "guneffects", go);
        go.AddComponent<CheckMapobject>().Iconobj = Make(name + "icon", go);
        return go;
    }
}
