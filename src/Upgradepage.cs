/*
 * Runs a weapon upgrade screen. Opening it shows the page, its camera and the gun models, then
 * updates the buy or play button, the price, the stats and the cash for the selected gun. Closing
 * it plays an exit animation, fades, and disables everything a second later. Which guns are owned
 * is saved in PlayerPrefs as a string of '0'/'1' characters, read at the static Gunindexvalue that
 * the next and previous buttons move. Cash is a PlayerPrefs int that the static helpers read and
 * change. Initializedata should run before CheckGuns or Unlockgunnow, because both index into the
 * saved string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Upgradepage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other pages can reach this one.
    /// </summary>
    public static Upgradepage Obj;
    public Animator Setanim;
    public GameObject Upgradecam;
    public GameObject Buytbutton, Playbutton;
    public GameObject Loadingset;
    public int[] Bikescosts;
    public Text _Pricetext;
    public Text Availablecahtext;

    public GameObject Allweapons;
    public GameObject Unlockallbutton;
    public GameObject Camobj;
    public GameObject Camlookobj;
    public Text Assignpower, Assigndamage, Assignbullets;
    public Image Nextbutton, Previousbutton;


    [Header("Vehicle settings")]
    public Weapons[] UpgradeWeapons;
    [System.Serializable]
    public class Weapons
    {
        [Header("Specs")]
        [Range(0, 2000)]
        public int Powervalue;
        [Range(0, 500)]
        public int Damage;
        [Range(0, 100)]
        public int Bullets;
    }
    public List<GameObject> Allguns;
    public Color Colorvalue;
    public Animator Gunanim;
    Vector3 pos;
    public Text Loadingtext;
    public string[] Randomloadingtexts;
    float timevalue = 0;
    /// <summary>
    /// Static, so the selected gun stays the same across instances and scene loads.
    /// </summary>
    public static int Gunindexvalue;




    /// <summary>
    /// PlayerPrefs key names, shared with code that calls Initializedata and the cash helpers.
    /// </summary>
    public static string Gunsunlocked = "Gunsunlocked";
    public static string Totalcash = "Totalcash";
    public static string Totalmissionsunlocked = "Totalmissionsunlocked";
    public static string Sensitivityvalue = "Sensitivityvalue";
    public static string Upgradesextended = "Upgradesextended";

    /// <summary>
    /// Hides the page and camera at startup so it starts closed until Upgradeup enables it.
    /// </summary>
    private void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
        Upgradecam.SetActive(false);
    }
    void LateUpdate()
    {
    }
    public void Upgradeup()
    {
        if (Allweapons)
        {
            Allweapons.SetActive(true);
        }
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        Upgradecam.SetActive(true);

        // CheckGuns must run before CheckUpgradeWeaponpopup so the selected model and stats are
        // already set when the popup may appear.
        CheckGuns();
        CheckCashfunc();

        Menupage.Obj.Bgimage.sprite = Menupage.Obj.Upgradebg;
        Menupage.Obj.Bgimage.gameObject.SetActive(false);
        Menupage.Obj.BganimStatus(false, Colorvalue);

        Menupage.Obj.AudiosourceMenu.mute = true;
        Menupage.Obj.Selectionaudiosource.mute = false;

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, UIcontrol.Levelselected, 0);
        }

        CheckUpgradeWeaponpopup();

    }
    public void UpgradeDown()
    {
        if (Allweapons)
        {
            Allweapons.SetActive(false);
        }
        Setanim.SetTrigger("Setout");
        Closepopup();
    }
    public void Playbuttonclicked()
    {
        Upgradecam.SetActive(false);
        gameObject.SetActive(false);
        // Random.Range with int bounds excludes the upper bound, so any entry of
        // Randomloadingtexts can be picked.
        Loadingtext.text = Randomloadingtexts[Random.Range(0, Randomloadingtexts.Length)];
        Loadingset.SetActive(true);
        // The short delay lets the loading overlay show before LoadScene runs.
        Invoke("Gotoscene", .15f);
        Menupage.Playbuttonsound();
    }
    void Gotoscene()
    {
        SceneManager.LoadScene("Ingame");
    }
    public void Nextbuttonclicked()
    {
        // Stops at the last index of Bikescosts; with 20 costs, the index stops at 19.
        if (Gunindexvalue < Bikescosts.Length - 1)
        {
            Gunindexvalue++;

        }
        CheckGuns();
        Menupage.Playbuttonsound();
        Gunanim.SetTrigger("Rotateonce");
    }
    public void Prevbuttonclicked()
    {
        if (Gunindexvalue > 0)
        {
            Gunindexvalue--;
        }
        CheckGuns();
        Menupage.Playbuttonsound();
        Gunanim.SetTrigger("Rotateonce");
    }
    public void ShowStorenow()
    {
        UpgradeDown();
        // The half-second delay lets the Setout animation play before the store opens.
        Storepage.Obj.Invoke("Storeup", .5f);
        Menupage.Playbuttonsound();
    }
    public void ShowMenunow()
    {
        UpgradeDown();
        Menupage.Obj.Invoke("Menupageup", .5f);
        Menupage.Playbuttonsound();
    }
    public void Backbuttonclicked()
    {
        // Each flag is checked on its own, so more than one page could be invoked; if none is set,
        // only the sound plays and this page stays open.
        if (Menupage.IsFromChallengespage)
        {
            UpgradeDown();
            Missionselectionpage.Obj.Invoke("Missionselectionup", .5f);
        }
        if (Menupage.IsFromDayNightmodepage)
        {
            UpgradeDown();
            Daynightmodeselection.Obj.Invoke("Daynightpopup", .5f);
        }
        if (Menupage.IsMultiplayer)
        {
            UpgradeDown();
            Modeselectionpage.Obj.Invoke("Modeselectionup", .5f);
        }
        Menupage.Playbuttonsound();
    }
    public void Closepopup()
    {
        Menupage.Showfadeobj();

        // Waits one second so the fade can run before the page and camera are turned off.
        Invoke("Disablenow", 1);
    }
    void Disablenow()
    {
        Upgradecam.SetActive(false);
        gameObject.SetActive(false);
        Menupage.Obj.Bgimage.gameObject.SetActive(true);

    }
    public void CheckGuns()
    {
        Buytbutton.SetActive(false);
        Playbutton.SetActive(false);

        // A '1' at the selected index means the gun is owned; with the default string only index 0
        // starts owned.
        char[] array = PlayerPrefs.GetString(Gunsunlocked).ToCharArray();
        if (array[Gunindexvalue] == '1')
        {
            Playbutton.SetActive(true);
        }
        else
        {
            Buytbutton.SetActive(true);
            _Pricetext.text = Bikescosts[Gunindexvalue].ToString();
        }

        Assigndamage.text = UpgradeWeapons[Gunindexvalue].Damage.ToString();
        Assignpower.text = UpgradeWeapons[Gunindexvalue].Powervalue.ToString();
        Assignbullets.text = UpgradeWeapons[Gunindexvalue].Bullets.ToString();

        // The shared col value resets both arrows to full alpha, then the arrow at either end is
        // dimmed to half alpha. The upper limit here is fixed at 19.
        col = Previousbutton.color;
        col.a = 1;
        Previousbutton.color = col;
        Nextbutton.color = col;

        if (Gunindexvalue <= 0)
        {
            col.a = 0.5f;
            Previousbutton.color = col;

        }
        if (Gunindexvalue >= 19)
        {
            col.a = 0.5f;
            Nextbutton.color = col;
        }

        // Hides every model, then shows only the one at the selected index, so Allguns must have
        // an entry for each index.
        for (int i = 0; i < Allguns.Count; i++)
        {
            Allguns[i].SetActive(false);
        }
        Allguns[Gunindexvalue].SetActive(true);
    }

    public void Purchasegunnow()
    {
        // Example: with 500 cash and a cost of 300, the gun unlocks and cash drops to 200. With
        // 200 cash, the purchase flow in AdManager opens instead.
        if (CheckCash() >= Bikescosts[Gunindexvalue])
        {
            Unlockgunnow(Gunindexvalue);
            CheckGuns();
            Deductcash(Bikescosts[Gunindexvalue]);
        }

        else
        {
            Debug.Log("Load in app now");


            AdManager.instance.BuyItem(1, true, null);
        }
        // Refreshes again so the buttons and cash text show the new state whichever branch ran.
        CheckGuns();
        CheckCashfunc();

        if (UpgradeweaponPopuponj.activeSelf)
        {
            CloseUpgradeWeaponPopup();
        }
        Menupage.Playbuttonsound();
    }


    public static void Initializedata()
    {

        if (!PlayerPrefs.HasKey(Gunsunlocked))
        {
            // The default string has 23 characters, and only the first gun is owned.
            PlayerPrefs.SetString(Gunsunlocked, "10000000000000000000000");
        }
        if (!PlayerPrefs.HasKey(Totalcash))
        {
            PlayerPrefs.SetInt(Totalcash, 0);
        }
        if (!PlayerPrefs.HasKey(Totalmissionsunlocked))
        {
            PlayerPrefs.SetInt(Totalmissionsunlocked, 1);
        }
        if (!PlayerPrefs.HasKey(Sensitivityvalue))
        {
            PlayerPrefs.SetInt(Sensitivityvalue, 5);
        }
        // Runs once per save: it appends ten '0' characters, making a fresh save 33 characters
        // long, and sets a flag so it never runs again.
        if (!PlayerPrefs.HasKey(Upgradesextended))
        {
            PlayerPrefs.SetString(Upgradesextended, "true");
            PlayerPrefs.SetString(Gunsunlocked, PlayerPrefs.GetString(Gunsunlocked) + "0000000000");
        }
    }
    void CheckCashfunc()
    {
        Availablecahtext.text = CheckCash().ToString();
    }
    /// <summary>
    /// Rewrites one character of the saved string; indexvalue must be less than the string's
    /// length.
    /// </summary>
    public static void Unlockgunnow(int indexvalue)
    {
        char[] array = PlayerPrefs.GetString(Gunsunlocked).ToCharArray();
        array[indexvalue] = '1';
        PlayerPrefs.SetString(Gunsunlocked, new string(array));
    }

    public static void Addcash(int Cashvalue)
    {
        // No bounds are applied, so a negative value lowers the cash.
        PlayerPrefs.SetInt(Totalcash, PlayerPrefs.GetInt(Totalcash) + Cashvalue);
    }
    public static void Deductcash(int Cashvalue)
    {
        // The result is not clamped; Purchasegunnow only calls this after checking the balance
        // covers the cost.
        PlayerPrefs.SetInt(Totalcash, PlayerPrefs.GetInt(Totalcash) - Cashvalue);
    }

    public static int CheckCash()
    {
        return PlayerPrefs.GetInt(Totalcash);
    }






    Color col;
    public GameObject UpgradeweaponPopuponj;
    public GameObject Upgradecamera;
    public Text Gundamagevalue;


    /// <summary>
    /// IsPopupShown is an instance field, so the popup appears at most once each time this object
    /// is loaded.
    /// </summary>
    public void CheckUpgradeWeaponpopup()
    {
        // Shown once, when the page opens on a weapon that is not owned yet.
        if (!IsPopupShown && PlayerPrefs.GetString(Gunsunlocked)[Gunindexvalue] != '1')
        {
            IsPopupShown = true;
            UpgradeweaponPopuponj.SetActive(true);
            Upgradecamera.SetActive(true);
            Gundamagevalue.text = UpgradeWeapons[Gunindexvalue].Damage.ToString();
        }
    }

    /// <summary>
    /// Also called from Purchasegunnow, so buying while the popup is open closes it.
    /// </summary>
    public void CloseUpgradeWeaponPopup()
    {
        UpgradeweaponPopuponj.SetActive(false);
        Upgradecamera.SetActive(false);
    }

    public bool IsPopupShown = false;
}
