// The scenes outside the flight: title screen, menu, plane selection, upgrades, store, in-app
// alert, settings.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Buttons are stacked at x 512 from y 400 down in steps of 80. What each press does comes from
    /// the number given to its ButtonResponder, not from the object's name.
    /// </summary>
    static void MainScreen()
    {
        Common();
        Add<InAppCheat>(Obj("InAppCheat"));
        Responder("Play", 1, 512, 400);
        Responder("MenuButton", 2, 512, 320);
        Responder("StoreButton", 8, 512, 240);
        Responder("Leaderboards", 13, 512, 160);
        // ButtonResponderFacebook gets two pairs of normal and glow textures, login and invite;
        // Logout (32) sits under it at the same x.
        Button<ButtonResponderFacebook>("FacebookButton", 880, 80, f =>
        {
            f.loginNormal = Tex("loginNormal"); f.loginGlow = Tex("loginGlow");
            f.inviteNormal = Tex("inviteNormal"); f.inviteGlow = Tex("inviteGlow");
        });
        Responder("Logout", 32, 880, 160);
        Add<LocalFacebookManager>(Obj("LocalFacebookManager"));
    }

    static void Menu()
    {
        Common();
        Add<Menu>(Obj("Menu"));
        Responder("UpgradesButton", 3, 512, 560);
        Responder("SettingsButton", 7, 512, 480);
        Responder("StatsButton", 9, 512, 400);
        Responder("StoreButton", 8, 512, 320);
        Responder("Back", 5, 80, 700);
        Responder("MainScreenButton", 4, 512, 160);
    }

    /// <summary>A bar (AkBarUpdater), its price (AkPriceUpdater) and its buy button for one number.</summary>
    static void UpgradeRow(string name, int number, float y, bool maxLine)
    {
        // The bar, price, coin icon and buy button share one y, running left to right at x 400,
        // 600, 690 and 760, and all take the same number.
        var bar = Ui(name + "Bar", 400, y, 174, 20);
        Add<AkBarUpdater>(bar, b =>
        {
            b.number = number;
            if (maxLine) b.maxLine = (RectTransform)Ui(name + "MaxLine", 400, y, 2, 24).transform;
        });
        Add<Text>(Ui(name + "Price", 600, y, 120, 40));
        // Named finds the price text by its name, so each row's name must be unique in the scene;
        // the callers use Strength, Fuel, Handling and Power1..Power6.
        Add<AkPriceUpdater>(Named(name + "Price"), p => p.number = number);
        var coin = Ui(name + "CoinIcon", 690, y, 20, 20);
        Button<ButtonResponderBuyButton>(name + "Upgrade", 760, y, b => { b.buttonNumber = number; b.coinIcon = coin.transform; });
    }

    /// <summary>
    /// GameObject.Find gives null when no object has that name.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name);

    /// <summary>The panel that shows a purchase result or an instruction, with its OK button (31).</summary>
    static void ResponseAlert()
    {
        var holder = Obj("ResponseAlert");
        var panel = Ui("ResponsePanel", 512, 384, 500, 300, holder.transform);
        var heading = Label("ResponseHeading", 512, 480, panel.transform);
        var description = Label("ResponseDescription", 512, 400, panel.transform);
        Responder("ResponseOk", 31, 512, 280, panel.transform);
        Add<AkResponseAlert>(holder, a => { a.panel = panel.transform; a.headingText = heading; a.descriptionText = description; });
    }

    static void VehicleSelection()
    {
        Common();
        var selection = Obj("PlaneSelection", null, 0, 0, 5);
        var planes = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            planes[i] = Obj("Plane" + (i + 1), selection.transform, 0, 0, 5).transform;
            // The callback runs inside Add before the loop moves on, so i is still this plane's
            // index and Plane1 gets plane1.
            Add<Renderer>(planes[i].gameObject, r => r.material.mainTexture = Tex("plane" + (i + 1)));
        }
        Add<PlaneSelection>(selection, p => p.planesArray = planes);
        Add<global::VehicleSelection>(Obj("VehicleSelection"), v => v.labelPrefab = Prefab(Add<GUIText>(Obj("Label")).gameObject));
        Responder("Next", 19, 900, 384);
        Responder("Previous", 20, 124, 384);
        UpgradeRow("Strength", 13, 300, true);
        UpgradeRow("Fuel", 14, 250, true);
        UpgradeRow("Handling", 15, 200, true);
        // The plane's price and its buy button both use 16, the number after the three rows'
        // 13..15.
        Add<AkPriceUpdater>(Add<Text>(Ui("PlanePrice", 512, 120, 200, 40)).gameObject, p => p.number = 16);
        Button<ButtonResponderBuyButton>("BuyPlane", 512, 60, b => b.buttonNumber = 16);
        Responder("PlayButton", 6, 900, 60);
        Responder("MenuButton", 2, 80, 700);
        Responder("StoreButton", 8, 944, 700);
        ResponseAlert();
        Add<LocalFacebookManager>(Obj("LocalFacebookManager"));
    }

    static void Upgrades()
    {
        Common();
        // Row y is 620 - 80 * level: 540 for Power1 down to 140 for Power6, one row every 80 px.
        for (int level = 1; level <= 6; level++)
            UpgradeRow("Power" + level, level, 620 - level * 80, false);
        // The count text and the badge share the point 944,700, so they overlap.
        Add<AkPriceUpdater>(Add<Text>(Ui("AffordableUpgrades", 944, 700, 40, 40)).gameObject, p => p.number = 17);
        Add<UpdatePopUp>(Ui("UpgradesBadge", 944, 700, 48, 48));
        Responder("Back", 2, 80, 700);
    }

    static void InAppAlert()
    {
        Common();
        Responder("BuyCoins", 18, 512, 300);
        Responder("Back", 17, 80, 700);
        ResponseAlert();
    }

    static void Store()
    {
        Common();
        for (int pack = 1; pack <= 10; pack++)
        {
            // Packs 1..5 fill the left column (x 300) and 6..10 the right (x 724), each from y 620
            // down by 100. For example, pack 7 is GemPack2 at 724,520 with responder 27, and its
            // label sits 40 px lower at 480 with number 107.
            float x = pack <= 5 ? 300 : 724, y = 620 - ((pack - 1) % 5) * 100;
            Responder((pack <= 5 ? "CoinPack" : "GemPack") + ((pack - 1) % 5 + 1), 20 + pack, x, y);
            Add<AkPriceUpdater>(Add<Text>(Ui("PackLabel" + pack, x, y - 40, 200, 30)).gameObject, p => p.number = 100 + pack);
        }
        Button<ButtonResponderRestore>("RestorePurchases", 944, 60, b => b.buttonNumber = 1);
        Responder("Back", 10, 80, 700);
        ResponseAlert();
    }

    static void Settings()
    {
        Common();
        // Index 0 is blank so that the names line up with the numbers 1..3. Each toggle's held
        // texture is its name plus Off, e.g. MusicToggleOff, and the rows fall at y 500, 400 and
        // 300.
        string[] toggles = { "", "ControlsToggle", "MusicToggle", "EffectsToggle" };
        for (int i = 1; i <= 3; i++)
        {
            int number = i;
            Button<ButtonToggle>(toggles[i], 512, 600 - i * 100, t => { t.buttonNumber = number; t.heldTexture = Tex(toggles[number] + "Off"); });
        }
        for (int i = 0; i < 8; i++)
        {
            int number = i;
            // Eight language buttons run from x 100 to 870 in steps of 110, each with a border at
            // the same rect that LanguageSetter gets. Eight matches the eight textures Common
            // gives each Language field.
            var border = GuiTexture("LanguageBorder" + i, 100 + i * 110, 100, 100, 60);
            var button = GuiTexture("Language" + i, 100 + i * 110, 100, 100, 60);
            Add<LanguageSetter>(button.gameObject, l => { l.btnNumber = number; l.border = border; });
        }
        Responder("Back", 2, 80, 700);
    }
}
