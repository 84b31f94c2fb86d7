// The host's part: the objects that the game's scene file would hold, built in code, with their fields wired.
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Until Engine.Wake at the end, the engine is not running, so AddComponent runs no Awake and
    /// every field wired here is in place before any script's Awake reads it. Objects wake in the
    /// order they are made here, and components in the order they are added.
    /// </summary>
    public static void Build()
    {
        GameObject camera = Make("Main Camera");
        // Camera.main finds only an active object tagged "MainCamera", and every tap converts
        // through this camera at the origin, which is orthographic with size 5.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Cam>();
        // MyEvent's object is made before Game's, so its Awake runs before SaveGame's Awake
        // subscribes to its _Load.
        Make("MyEvent").AddComponent<MyEvent>();

        MainGame main = Make("MainGame").AddComponent<MainGame>();
        // State panels are inactive children, so their behaviours get no Awake until
        // SetActive(true) makes them active in the hierarchy.
        main.Logo = Make("Logo", main.transform, active: false);
        main.Logo.AddComponent<StateLogo>();
        main.LoadingLogo = Make("LoadingLogo", main.transform, active: false);
        main.LoadingLogo.AddComponent<StateLoadingLogo>();
        // BGLoadingLogo and Play both sit at world (0,0); a tap there hits whichever is active,
        // and the earlier-made one if both are.
        Button("BGLoadingLogo", main.LoadingLogo, 0, 0);
        main.MainMenu = Make("MainMenu", main.transform, active: false);
        main.MainMenu.AddComponent<StateMainMenu>();
        Button("Play", main.MainMenu, 0, 0);
        main.SelectLevel = Make("SelectLevel", main.transform, active: false);
        Button("Leaderboard", main.SelectLevel, -3, -4).AddComponent<GooglePlay>();
        Button("Leaderboard1", main.SelectLevel, 3, -4).AddComponent<GooglePlay>();
        main.LoadingGamePlay = Make("LoadingGamePlay", main.transform, active: false);
        main.PauseGame = Make("PauseGame", main.transform, active: false);

        GameObject game = Make("Game");
        // Game is added before SaveGame on this object, so Game.Awake creates the _Int counters
        // before SaveGame wakes.
        Game g = game.AddComponent<Game>();
        AllGame all = game.AddComponent<AllGame>();
        game.AddComponent<SaveGame>();
        game.AddComponent<DataGame>();
        game.AddComponent<facebookAds>();
        game.AddComponent<MyAdClony>();
        game.AddComponent<EffectObject>();
        game.AddComponent<StartAppAds>();
        all.googleAnalytics = game.AddComponent<GoogleAnalyticsV4>();
        // Text positions are local to the Game object, which is at the origin, so TextCoin ends up
        // at world (-6, 4.5).
        g.TextCoin = Make("TextCoin", game.transform, -6, 4.5f).AddComponent<tk2dTextMesh>();
        g.TextDiamond = Make("TextDiamond", game.transform, -3, 4.5f).AddComponent<tk2dTextMesh>();
        g.TextE = Make("TextE", game.transform, 0, 4.5f).AddComponent<tk2dTextMesh>();

        Sound sound = Make("Sound").AddComponent<Sound>();
        // The counts fix the array lengths, 7, 8 and 2, and the sources are named FX0–FX6,
        // SingleFX0–SingleFX7 and Music0–Music1.
        sound.SoundFXMulty = Sources(sound, "FX", 7);
        sound.SoundFXSingle = Sources(sound, "SingleFX", 8);
        sound.SoundBG = Sources(sound, "Music", 2);
        // Looping keeps isPlaying true after Play; the other sources report playing for only one
        // second of frames.
        foreach (GameObject music in sound.SoundBG) music.GetComponent<AudioSource>().loop = true;

        // Both shops and MyAds each get a button named IconCloseIAP, and "tap IconCloseIAP" takes
        // the first active one in scene order.
        Shop(Make("IAP").AddComponent<IAP>(), "IAPPack", "IAP_CASH", 2, new Vector3(5.5f, 3.5f), new Vector3(0, -2));
        Shop(Make("IAP_COIN1").AddComponent<IAP_COIN1>(), "IAPCoinPack", "IAP_COIN", 0, new Vector3(6.5f, 2), new Vector3(0, -3));

        Rate rate = Make("RateDialog").AddComponent<Rate>();
        Button("NoRate", rate.gameObject, -3, -1);
        Button("Contact", rate.gameObject, 0, -1);
        Button("Rate", rate.gameObject, 3, -1);

        MyAds ads = Make("MyAds").AddComponent<MyAds>();
        ads._FBShare = Button("FBShare", ads.gameObject, -2, 0);
        ads._AdsVideo = Button("AdsVideo", ads.gameObject, 2, 0);
        ads._AdsVideo.AddComponent<AdsVideo>();
        Button("IconCloseIAP", ads.gameObject, 5.5f, 2);

        GameObject text = Make("TextDialog");
        // TextDialog.Awake reads the tk2dTextMesh, and both are added before Wake, so the order of
        // these two lines does not matter.
        text.AddComponent<TextDialog>();
        text.AddComponent<tk2dTextMesh>();

        StateWinLose winLose = Make("StateWinLose").AddComponent<StateWinLose>();
        winLose.Win = Make("Win", winLose.transform, 0, 1);
        winLose.Lose = Make("Lose", winLose.transform, 0, 1);
        Button("Close", winLose.gameObject, 0, -2);

        // A null parent makes it a root object. At (-7.5, 4.2) it taps at screen (100, 662.4):
        // half width 5·1280/720 = 8.889, (1 − 7.5/8.889)/2·1280 = 100, and (4.2/5 + 1)/2·720 =
        // 662.4.
        GameObject videoGold = Button("VideoGold", null, -7.5f, 4.2f);
        videoGold.AddComponent<VideoGold>();
        Make("AppLovin").AddComponent<AppLovinAdEventListener>().VideoObjectGold = videoGold;

        // Pooled copies keep the prefab's inactive state, so a copy from GetPoolObject wakes only
        // when its caller activates it.
        GameObject missile = Make("Missile", active: false);
        missile.AddComponent<Missile>();
        // The array order is the kind index that GetPoolObject takes: 0 Player, 1 Enemy, 2 the
        // missile.
        Make("PoolPlayer").AddComponent<PoolPlayer>()._prefabs = new[] { Actor("Player"), Actor("Enemy"), missile };
        GameObject[] skills = new GameObject[4];
        for (int i = 0; i < skills.Length; i++)
        {
            // There are four skill prefabs, one per element, and skill kind i is prefabs[i].
            skills[i] = Make("Skill" + i, active: false);
            skills[i].AddComponent<Skill>();
        }
        Make("PoolSkill").AddComponent<PoolSkill>()._prefabs = skills;
        Engine.Wake();
    }

    /// <summary>
    /// SetParent comes before localPosition, so x and y are relative to the parent. SetActive(true)
    /// on a new object changes nothing, and SetActive(false) before Wake runs no callbacks.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    // a tappable object
    static GameObject Button(string name, GameObject parent, float x, float y)
    {
        GameObject g = Make(name, parent ? parent.transform : null, x, y);
        // The default box is 1×1 and centred on the object, so a tap must land within half a unit
        // of it on each axis.
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static GameObject[] Sources(Sound sound, string name, int count)
    {
        GameObject[] sources = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            sources[i] = Make(name + i, sound.transform);
            sources[i].AddComponent<AudioSource>();
        }
        return sources;
    }

    // four packs, each with its price and amount texts, a close and a free-diamonds button
    static void Shop(Component shop, string pack, string item, float y, Vector3 close, Vector3 free)
    {
        GameObject packs = Make(pack, shop.transform);
        for (int i = 0; i < 4; i++)
        {
            // The packs sit at x = -4.5, -1.5, 1.5 and 4.5 (for i = 3, -4.5 + 9), 3 apart, so
            // their 1-wide boxes never overlap.
            GameObject p = Button(item + i, packs, -4.5f + 3 * i, y);
            // Price and Amount have no collider, so a tap on them reaches the pack button beneath.
            Make("Price", p.transform).AddComponent<tk2dTextMesh>();
            Make("Amount", p.transform).AddComponent<tk2dTextMesh>();
        }
        Button("IconCloseIAP", shop.gameObject, close.x, close.y);
        Button("FreeDia", shop.gameObject, free.x, free.y);
    }

    // an inactive actor prefab
    static GameObject Actor(string name)
    {
        // The prefab stays inactive, so its cActor wakes only in active copies.
        GameObject a = Make(name, active: false);
        a.AddComponent<SpriteRenderer>();
        a.AddComponent<Animator>();
        a.AddComponent<_2dxFX_IcedFX>();
        a.AddComponent<_2dxFX_StoneFX>();
        cActor actor = a.AddComponent<cActor>();
        // Instantiate points these three fields at the copy's own children; the _Element array is
        // not an Object, so every copy shares it.
        actor.BarHealth = Make("BarHealth", a.transform, 0, 1);
        actor.ShadowsEnemy = Make("ShadowsEnemy", a.transform);
        actor._sprElement = Make("Element", a.transform, 0, 1.2f).AddComponent<SpriteRenderer>();
        actor._Element = new Sprite[4];
        for (int i = 0; i < actor._Element.Length; i++)
        {
            actor._Element[i] = new Sprite { name = "Element" + i };
        }
        return a;
    }
}
