using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Game" scene. Its parts are built in the order their Start methods must run: the texts and
/// the screens first, then the field, the units, the skills and the town.
/// </summary>
public static partial class Scenes
{
    // Objects that several parts of the scene join to.
    static Transform canvas;
    static UIManager ui;

    static void GameScene()
    {
        canvas = Build.Obj("Canvas").transform;
        GameCore();
        GameField();
        GameUnits();
        GameSkills();
        GameTown();
    }

    /// <summary>A pool of copies of the prefab, as an ObjectPooler object in the scene holds them.</summary>
    static ObjectPooler Pool(string name, GameObject prefab, int amount, Transform parent = null)
    {
        ObjectPooler pool = Build.Add<ObjectPooler>(name, parent);
        pool.pooledObject = prefab;
        pool.pooledAmount = amount;
        return pool;
    }

    /// <summary>
    /// A floating number or message: a Text, and a clip whose event hides it again after a
    /// second, as its animation does in the engine.
    /// </summary>
    static GameObject Popup(string name)
    {
        GameObject popup = Build.Obj(name);
        popup.AddComponent<Text>(); // on the object itself: callers fill it while it is still hidden
        popup.AddComponent<Close>();
        popup.AddComponent<Animator>().AddClip(name, 1.2f, (1f, "CloseScreen"));
        return Engine.Prefab(popup);
    }

    /// <summary>A button that hides the screen it stands on.</summary>
    static void CloseButton(string name, GameObject screen)
    {
        Close close = Build.Add<Close>(name, screen.transform);
        close.thisScreen = screen;
        close.gameObject.AddComponent<Button>().onClick.AddPersistentListener(close, "CloseParentScreen");
    }

    /// <summary>Texts, sound, wallet, screens, camera and ads.</summary>
    static void GameCore()
    {
        Build.Fill(Build.Add<TranslationManager>("TranslationManager", canvas));

        SoundManager sound = Build.Add<SoundManager>("SoundManager");
        Build.Fill(sound);

        Camera camera = Build.Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.orthographicSize = 9.6f;
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);

        ui = Build.Add<UIManager>("UIManager", canvas);
        ui.screenOpenPos = Build.Obj("screenOpenPos", canvas).transform;
        ui.screenClosePos = Build.Obj("screenClosePos", canvas).transform;
        ui.screenClosePos.localPosition = new Vector3(0f, -3000f, 0f);
        string[] menus = { "MainScreen", "UpgradeScreen", "BagScreen", "SkillScreen", "CashShopScreen" };
        ui.Screen = new GameObject[menus.Length];
        ui.Screenis = new bool[menus.Length];
        for (int i = 0; i < menus.Length; i++)
        {
            ui.Screen[i] = Build.Obj(menus[i], canvas);
        }
        Build.Fill(ui);
        ui.reviewButtonScreen.SetActive(true);
        foreach (GameObject screen in new[] { ui.ExitScreen, ui.OptionScreen, ui.reviewScreen, ui.L_SelectReCheckScreen })
        {
            CloseButton("Cancel", screen);
        }

        CostManager cost = Build.Add<CostManager>("CostManager", canvas);
        cost.plusGolds = Pool("plusGolds", Popup("plusGold"), 5);
        cost.plusDias = Pool("plusDias", Popup("plusDia"), 2);
        // The messages show inside their panels, so they go when a panel hides.
        cost.infoScreen = Build.Obj("infoScreen", cost.transform, false);
        cost.infoText = Build.Add<Text>("infoText", cost.infoScreen.transform);
        cost.notEnoughScreen = Build.Obj("notEnoughScreen", cost.transform, false);
        cost.notEnoughText = Build.Add<Text>("notEnoughText", cost.notEnoughScreen.transform);
        cost.aniTextScreen = Build.Obj("aniTextScreen", cost.transform, false);
        cost.aniText = Build.Add<Text>("aniText", cost.aniTextScreen.transform);
        Build.Fill(cost);

        Build.Add<ADManager>("ADManager");
        Build.Add<OptionManager>("OptionManager");
    }
}
