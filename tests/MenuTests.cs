/*
 * Runs against the Menu scene that the Game constructor loads, with a saved-data file at a new
 * temporary path. The tests cover the saved-data setup at start-up, browsing, buying and playing
 * weapons on the upgrade page, leaving for other pages, the upgrade weapon popup, the sensitivity
 * slider and the canvas components. Most of them open the upgrade page with "Upgradepage
 * Upgradeup" and then assert on the objects and texts it sets. Cash, unlock strings and
 * Gunindexvalue are static or saved state shared between steps within a test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Each character stands for the weapon with that index, and '1' means unlocked: after weapon 1
    /// is bought, Unlocked[1] is '1'.
    /// </summary>
    static string Unlocked => PlayerPrefs.GetString(Upgradepage.Gunsunlocked);

    [Fact]
    public void Menu_start_initializes_saved_data_once()
    {
        // A new save unlocks only weapon 0 out of 33 characters, with cash 0, one mission unlocked
        // and a sensitivity of 5.
        Assert.Equal("1" + new string('0', 32), Unlocked);
        Assert.Equal(0, Upgradepage.CheckCash());
        Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked));
        Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue));
        Upgradepage.Addcash(700);
        Upgradepage.Deductcash(200);
        Upgradepage.Unlockgunnow(32);
        // Loading Menu again keeps cash at 700 - 200 = 500 and keeps weapon 32 unlocked, so the
        // start-up setup does not overwrite existing data.
        SceneManager.LoadScene("Menu");
        Assert.Equal(500, Upgradepage.CheckCash());
        Assert.Equal("1" + new string('0', 31) + "1", Unlocked);
    }

    [Fact]
    public void Upgradeup_opens_the_page_on_the_selected_weapon()
    {
        Do("Upgradepage Upgradeup");
        Assert.True(Find("Upgradepage").activeSelf && Find("Upgradecam").activeSelf && Find("Allweapons").activeSelf);
        // The texts show the power, damage and bullets of weapon 0, which is unlocked, so Play
        // shows and Buy does not.
        Assert.Equal(new[] { "100", "20", "30" }, new[] { Get<Text>("Powertext").text, Get<Text>("Damagetext").text, Get<Text>("Bulletstext").text });
        Assert.True(Find("Playbutton").activeSelf);
        Assert.False(Find("Buybutton").activeSelf);
        Assert.Equal("0", Get<Text>("Cashtext").text);
        // At index 0, the Previous button is dimmed to alpha 0.5 and Next stays at 1.
        Assert.Equal(0.5f, Get<Image>("Previousbutton").color.a);
        Assert.Equal(1f, Get<Image>("Nextbutton").color.a);
        Assert.True(Find("Gun0").activeSelf);
        Assert.False(Find("Gun1").activeSelf);
        Assert.Equal("Upgradebg", Get<Image>("Bgimage").sprite.name);
        // The background sprite is set even though its object stays inactive.
        Assert.False(Find("Bgimage").activeSelf || Find("Bganim").activeSelf);
        Assert.True(Get<AudioSource>("Menumusic").mute);
        Assert.False(Get<AudioSource>("Selectionmusic").mute);
        Assert.Contains("Upgrade page", log.ToString());
        Assert.False(Find("UpgradeWeaponPopup").activeSelf);
    }

    [Fact]
    public void Next_and_Prev_browse_the_weapons()
    {
        Do("Upgradepage Upgradeup", "Upgradepage Nextbuttonclicked");
        Assert.Equal(1, Upgradepage.Gunindexvalue);
        // Weapon 1 is locked and costs 500, so Buy shows instead of Play.
        Assert.Equal("500", Get<Text>("Pricetext").text);
        Assert.True(Find("Buybutton").activeSelf && Find("Gun1").activeSelf);
        Assert.False(Find("Gun0").activeSelf);
        Assert.Equal("Rotateonce", Get<Animator>("Allweapons").lastTrigger);
        Assert.True(Get<AudioSource>("Buttonsound").isPlaying);
        Do("Upgradepage Prevbuttonclicked");
        Assert.Equal(0, Upgradepage.Gunindexvalue);
        Assert.True(Find("Playbutton").activeSelf && Find("Gun0").activeSelf);
    }

    [Fact]
    public void Next_and_Prev_stop_at_the_ends()
    {
        Do("Upgradepage Upgradeup", "Upgradepage Prevbuttonclicked");
        Assert.Equal(0, Upgradepage.Gunindexvalue);
        // Twenty-five Next presses stop at index 19, so only 20 weapons can be browsed even though
        // the unlock string has 33 characters.
        for (int i = 0; i < 25; i++) Do("Upgradepage Nextbuttonclicked");
        Assert.Equal(19, Upgradepage.Gunindexvalue);
        Assert.True(Find("Gun19").activeSelf);
        Assert.Equal(0.5f, Get<Image>("Nextbutton").color.a);
        Assert.Equal(1f, Get<Image>("Previousbutton").color.a);
    }

    [Fact]
    public void Purchase_with_enough_cash_unlocks_the_weapon()
    {
        // 1200 minus the 500 price of weapon 1 leaves 700, both saved and shown.
        Do("Upgradepage Addcash 1200", "Upgradepage Upgradeup", "Upgradepage Nextbuttonclicked", "Upgradepage Purchasegunnow");
        Assert.Equal('1', Unlocked[1]);
        Assert.Equal(700, Upgradepage.CheckCash());
        Assert.Equal("700", Get<Text>("Cashtext").text);
        Assert.True(Find("Playbutton").activeSelf);
    }

    [Fact]
    public void Purchase_without_enough_cash_buys_nothing_and_closes_the_popup()
    {
        Upgradepage.Addcash(100);
        Upgradepage.Gunindexvalue = 2;
        Do("Upgradepage Upgradeup");
        // A locked weapon opens the popup when the page opens.
        Assert.True(Find("UpgradeWeaponPopup").activeSelf);
        Do("Upgradepage Purchasegunnow");
        // With cash of 100, nothing is bought: the log holds "unpaid", cash stays at 100, weapon 2
        // stays locked and the popup closes.
        Assert.Contains("unpaid", log.ToString());
        Assert.Equal('0', Unlocked[2]);
        Assert.Equal(100, Upgradepage.CheckCash());
        Assert.True(Find("Buybutton").activeSelf);
        Assert.False(Find("UpgradeWeaponPopup").activeSelf);
    }

    [Fact]
    public void Play_loads_the_Ingame_scene()
    {
        Do("Upgradepage Upgradeup", "Upgradepage Playbuttonclicked");
        Assert.False(Find("Upgradepage").activeSelf);
        Assert.True(Find("Loadingset").activeSelf);
        Assert.Contains(Get<Text>("Loadingtext").text, Upgradepage.Obj.Randomloadingtexts);
        // At 0.1 seconds the Ingame scene is not loaded yet, since UIcontrol is absent, and it is
        // there by 0.2 seconds.
        Do("wait 0.1");
        Assert.Null(Find("UIcontrol"));
        Do("wait 0.1");
        Assert.NotNull(Find("UIcontrol"));
    }

    [Theory]
    [InlineData("ShowStorenow", null, "Storepage")]
    [InlineData("ShowMenunow", null, "Menupage")]
    [InlineData("Backbuttonclicked", "Missionselectionup", "Missionselectionpage")]
    [InlineData("Backbuttonclicked", "Daynightpopup", "Daynightmodeselection")]
    [InlineData("Backbuttonclicked", "Modeselectionup", "Modeselectionpage")]
    public void Leaving_the_page_opens_the_next_one(string button, string from, string next)
    {
        string[] pages = { "Menupage", "Storepage", "Missionselectionpage", "Daynightmodeselection", "Modeselectionpage" };
        // In every row, each selection page is opened by its own method. In the Back rows, the
        // row's opening method then runs again on the page expected to come back. All pages are
        // then switched off, so that only what the button opens can be active.
        Do("Missionselectionpage Missionselectionup", "Daynightmodeselection Daynightpopup", "Modeselectionpage Modeselectionup");
        if (from != null) Do(next + " " + from);
        foreach (string page in pages) Do("off " + page);
        Do("Upgradepage Upgradeup", "Upgradepage " + button);
        Assert.True(Find("Fade").activeSelf);
        Do("wait 0.6");
        // Each page is active only if it is the one the row expects.
        foreach (string page in pages) Assert.Equal(page == next, Find(page).activeSelf);
        Assert.True(Find("Upgradepage").activeSelf);
        // At 1.1 seconds, the upgrade page, its camera and the fade are all off.
        Do("wait 0.5");
        Assert.False(Find("Upgradepage").activeSelf || Find("Upgradecam").activeSelf || Find("Fade").activeSelf);
    }

    [Fact]
    public void Upgrade_weapon_popup_opens_once_on_a_locked_weapon()
    {
        Do("Upgradepage Upgradeup");
        Assert.False(Find("UpgradeWeaponPopup").activeSelf);
        Do("Upgradepage Nextbuttonclicked", "Upgradepage Upgradeup");
        Assert.True(Find("UpgradeWeaponPopup").activeSelf && Find("UpgradeWeaponcam").activeSelf);
        // Weapon 1 shows a damage of 30, where weapon 0 showed 20.
        Assert.Equal("30", Get<Text>("Gundamagetext").text);
        Do("Upgradepage CloseUpgradeWeaponPopup");
        Assert.False(Find("UpgradeWeaponPopup").activeSelf || Find("UpgradeWeaponcam").activeSelf);
        // A second opening on the same locked weapon does not show the popup again.
        Do("Upgradepage Upgradeup");
        Assert.False(Find("UpgradeWeaponPopup").activeSelf);
    }

    [Fact]
    public void Sensitivity_slider_shows_and_saves_the_value()
    {
        Do("on Settings");
        Slider slider = Get<Slider>("Sensitivityslider");
        Assert.Equal(5f, slider.value);
        Do("slide Sensitivityslider 7.2");
        // 7.2 is saved as 8, so the value is rounded up rather than to the nearest whole number.
        Assert.Equal(8, PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue));
        Assert.Equal(8, Checkslidervalue.Sensitivityvalue);
        // Reopening Settings reads the saved 8 back into the slider.
        Do("off Settings", "on Settings");
        Assert.Equal(8f, slider.value);
    }

    [Fact]
    public void Canvas_follows_its_object()
    {
        // GameObject.SetActive, as written here, changes no component's enabled field, so these
        // flags must be set by a script on Canvas.
        Do("off Canvas");
        Assert.False(Get<Canvas>("Canvas").enabled || Get<GraphicRaycaster>("Canvas").enabled || Get<CanvasScaler>("Canvas").enabled);
        Do("on Canvas");
        Assert.True(Get<Canvas>("Canvas").enabled && Get<GraphicRaycaster>("Canvas").enabled && Get<CanvasScaler>("Canvas").enabled);
    }
}
