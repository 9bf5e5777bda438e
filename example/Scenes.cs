// The game's scenes, built in code as Unity would load them from the editor: "Loading" (the game's
// root, controllers, GUI and intro), "Beach" and "Restaurant". Only the objects the scripts look
// up, plus a few props; sprites and clips are blank placeholders, named. Tests reuse these.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Layer 2 is Unity's built-in Ignore Raycast layer, so objects on it do not catch pointer
    /// raycasts; the others are the layers the game's scripts test for water, ground and
    /// characters.
    /// </summary>
    public const int IgnoreRaycast = 2, WaterLayer = 8, GroundLayer = 9, CharacterLayer = 14;

    /// <summary>
    /// The lambdas defer building: a scene's objects are created only when Host.Scenes runs its
    /// entry, so each load builds a fresh copy; the keys are the names passed to
    /// Application.LoadLevel and SceneData's startLevel.ToString().
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Loading"] = () => Loading();
        Host.Scenes["Beach"] = () => Beach();
        Host.Scenes["Restaurant"] = () => Restaurant();
    }

    /// <summary>
    /// SetParent with false keeps the local values, so x, y and z are relative to the parent; a
    /// null parent makes a root object, as the Intro is.
    /// </summary>
    public static GameObject Add(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The blank sprite carries the object's name, which is what Program.Show prints for it.
    /// </summary>
    public static GameObject Sprite(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = Add(parent, name, x, y, z);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    /// <summary>
    /// Only the vertical offset is set: with offsetY at half the height, the box's bottom sits on
    /// the object's pivot, e.g. height 0.8 gives offset 0.4 and a box from 0 to 0.8.
    /// </summary>
    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false, float offsetY = 0f)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.offset = new Vector2(0f, offsetY);
        box.isTrigger = trigger;
        return box;
    }

    public static AudioClip Clip(string name, float length = 0.5f)
    {
        return new AudioClip { name = name, length = length };
    }

    /// <summary>
    /// The component exists for scripts that look it up, but does not run until something enables
    /// it.
    /// </summary>
    static T Disabled<T>(GameObject go) where T : Behaviour
    {
        T c = go.AddComponent<T>();
        c.enabled = false;
        return c;
    }

    // A draggable prop that falls under gravity: a JungryuckMulchae or one of its kinds.
    public static T Prop<T>(Transform parent, string name, float x, float y, float width = 0.8f, float height = 0.8f) where T : JungryuckMulchae
    {
        // At z -8 the prop is drawn in front of the level's background, sky and ground, which lie
        // at z 5 to 9 with the camera at -50.
        GameObject go = Sprite(parent, name, x, y, -8f);
        // Offset by half its height, so the prop stands on its pivot, e.g. a 0.5 high cake spans 0
        // to 0.5 above its position.
        Box(go, width, height, false, height / 2f);
        go.AddComponent<ObjectBottom>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The trigger is on the Ignore Raycast layer so touches go to the character, not to it; types
    /// are appended to m_AvailableTypes.
    /// </summary>
    public static JuingongTrigger Trigger<T>(Transform parent, Juingong owner, string name, float x, float y, float size, params MountType[] types) where T : JuingongTrigger
    {
        GameObject go = Add(parent, name, x, y);
        go.layer = IgnoreRaycast;
        Box(go, size, size, true);
        T trigger = go.AddComponent<T>();
        trigger.m_Parent = owner;
        trigger.m_AvailableTypes.AddRange(types);
        return trigger;
    }

    // A character with the rig the scripts look up; its parts are in its own units, scaled by 53.
    public static Juingong Character(Transform parent, string name, float x, float y, int floor)
    {
        GameObject go = Add(parent, name, x, y, -8f);
        go.tag = "Character";
        go.layer = CharacterLayer;
        // The scale multiplies every child offset and collider size: the 0.02 by 0.04 box becomes
        // about 1.06 by 2.12 world units, and a hand at x 0.012 sits about 0.64 from the centre.
        go.transform.localScale = Vector3.one * 53f;
        // Offset 0.02 is half the 0.04 height, so the box's bottom is at the character's feet.
        Box(go, 0.02f, 0.04f, false, 0.02f);
        go.AddComponent<ObjectBottom>();
        go.AddComponent<Animator>();
        Juingong c = go.AddComponent<Juingong>();
        go.AddComponent<Snapper>();
        c.m_PFloor = floor;
        c.laughSound = SoriJongryu.ToddlerLaughA;
        Transform body = Sprite(go.transform, "Body", 0f, 0.02f).transform;
        // The body takes whole-body, two-handed and instrument items; hats and single-hand items
        // go to the hat and hand triggers below.
        Trigger<JuingongTrigger>(body, c, "BodyTrigger", 0f, 0f, 0.02f, MountType.Body, MountType.BothHands, MountType.Instrument);
        Transform spine1 = Add(body, "Spine1").transform;
        foreach (string side in new[] { "Right", "Left" })
        {
            // The right hand is at +0.012 and the left at -0.012; both accept either hand's items.
            Transform hand = Trigger<CharacterTriggerHand>(spine1, c, side + "Hand", side == "Right" ? 0.012f : -0.012f, 0f, 0.008f, MountType.RightHand, MountType.LeftHand).transform;
            Sprite(hand, "Hand");
        }
        // The head sits under Spine2, 0.005 up from Spine1, then 0.012 up and 0.001 nearer the
        // camera, so it is drawn over the body.
        Transform head = Sprite(Add(spine1, "Spine2", 0f, 0.005f).transform, "Head", 0f, 0.012f, -0.001f).transform;
        head.gameObject.AddComponent<Animator>();
        Add(head, "Particle_eating").AddComponent<ParticleSystem>();
        Add(head, "Particle_sleeping").AddComponent<ParticleSystem>();
        Trigger<JuingongTrigger>(head, c, "HatTrigger", 0f, 0.008f, 0.012f, MountType.Hat);
        GameObject mouth = Add(head, "Mouth", 0f, -0.004f);
        // On Ignore Raycast like the other triggers, so the mouth never takes a touch meant for
        // the head or the character.
        mouth.layer = IgnoreRaycast;
        Box(mouth, 0.008f, 0.006f, true);
        mouth.AddComponent<MouthOpen>();
        // Collected last, after every sprite of the rig exists: Body, both Hand sprites and Head;
        // the root itself has no SpriteRenderer.
        c.spList = go.GetComponentsInChildren<SpriteRenderer>().ToList();
        return c;
    }

    // A holder reacts to triggers; on layer 2 it does not catch the touches meant for what it holds.
    public static T Holder<T>(Transform parent, string name, float x, float y, float width, params string[] tags) where T : SnapperHolder
    {
        // At z -7 a holder is one unit further from the camera than the props and characters at
        // -8, so what it holds is drawn over it.
        GameObject go = Sprite(parent, name, x, y, -7f);
        go.layer = IgnoreRaycast;
        // A 1.5 high trigger with offset 0.75, standing on its pivot like the props.
        Box(go, width, 1.5f, true, 0.75f);
        // Unity sends trigger events only when one of the two colliders has a Rigidbody2D; this
        // gives one to the holder.
        go.AddComponent<Rigidbody2D>();
        T holder = go.AddComponent<T>();
        holder.m_SnapTags.AddRange(tags);
        return holder;
    }

    /// <summary>
    /// The collider is 1 by 1 and centred on the pivot, not raised like a prop's.
    /// </summary>
    public static T Button<T>(Transform parent, string name, float x, float y) where T : BaneungMulchae
    {
        GameObject go = Sprite(parent, name, x, y, -8f);
        Box(go, 1f, 1f);
        go.AddComponent<ObjectBottom>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The particle system is started here; under the inactive Prefabs parent it stays inactive
    /// until a copy is made.
    /// </summary>
    static Transform Prefab(Transform prefabs, string name)
    {
        GameObject go = Add(prefabs, name);
        go.AddComponent<ParticleSystem>().Play();
        return go.transform;
    }

    public static void Loading()
    {
        Transform game = new GameObject("Game").transform;
        // The main camera is 50 units in front of the scene, looking toward positive z.
        GameObject camera = Add(game, "Main Camera", 0f, 0f, -50f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Disabled<TweenPosition>(camera);
        CamJojulja cam = Add(camera.transform, "CamJojulja").AddComponent<CamJojulja>();
        // The cover is 5 units ahead of the camera, at world z -45, so it is drawn over
        // everything; it starts black.
        GameObject fade = Sprite(camera.transform, "FadeFrontSprite", 0f, 0f, 5f);
        fade.GetComponent<SpriteRenderer>().color = Color.black;
        fade.AddComponent<FaderInScene>();

        GameObject manager = Add(game, "GameManager");
        JungangJojulja central = manager.AddComponent<JungangJojulja>();
        central.m_Camera = cam;
        central.m_Inputs = manager.AddComponent<IpryuckJojulja>();
        central.m_Zorder = manager.AddComponent<Zorder>();
        central.m_Gravity = manager.AddComponent<JungryuckJojulja>();
        // 1 << 9 is 512, the mask of the Ground layer only.
        central.m_Gravity.m_GroundMask = 1 << GroundLayer;
        central.sceneJojulja = manager.AddComponent<SceneJojulja>();
        // JungangJojulja.Start loads startLevel.ToString(), so this loads the scene registered as
        // "Beach".
        central.startLevel = SceneList.Beach;
        manager.AddComponent<UnityAdsController>();
        manager.AddComponent<AdmobJojulja>();
        manager.AddComponent<AdmobJojuljaBanner>();
        BGHelper helper = manager.AddComponent<BGHelper>();
        central.CharInitHolder = Add(game, "CharInitHolder").transform;

        Transform prefabs = Add(manager.transform, "Prefabs").transform;
        // Everything under Prefabs is inactive in the hierarchy and acts as a template;
        // Program.Find can still reach it below an active root.
        prefabs.gameObject.SetActive(false);
        central.m_Particles = manager.AddComponent<Particles>();
        // One prefab per ParticleJongryu name, in the order Enum.GetNames returns, which is by the
        // members' values.
        central.m_Particles.m_Particles = Enum.GetNames(typeof(ParticleJongryu)).Select(n => Prefab(prefabs, n).gameObject).ToArray();
        helper.WaterSplash = Sprite(prefabs, "Splash");
        helper.DragingWaterSplashPtc = Prefab(prefabs, "DraggingSplash").gameObject;
        helper.waterSpriteMat = new Material { name = "water" };
        helper.defaultMat = new Material { name = "default" };
        GameObject adsButton = Sprite(prefabs, "AdsButton");
        Box(adsButton, 2f, 2f);
        adsButton.AddComponent<PlayAdsButton>();
        helper.CharacterAdsButton = adsButton;
        ArmsUpMount key = Prop<ArmsUpMount>(prefabs, "Key", 0f, 0f, 0.6f, 0.3f);
        key.m_Type = MountType.RightHand;
        OntheWaterKey keyOnWater = key.gameObject.AddComponent<OntheWaterKey>();
        keyOnWater.isSinkObject = true;
        // The ground box spans y -5 to -2 and the water -5 to -1.5, so -4.5 is inside both.
        keyOnWater.sinkedPositionY = -4.5f;
        helper.Key = key.gameObject;

        SoriJojulja sounds = Add(manager.transform, "Sounds").AddComponent<SoriJojulja>();
        sounds.gameObject.AddComponent<AudioSource>();
        // One named clip for each SoriJongryu name except None.
        sounds.m_Sounds = Enum.GetNames(typeof(SoriJongryu)).Where(n => n != "None").Select(n => Clip(n)).ToArray();
        sounds.m_AudioShot = Add(prefabs, "AudioShot");
        sounds.m_AudioShot.AddComponent<AudioSource>();
        central.m_Sounds = sounds;
        central.Bgm = Add(manager.transform, "Bgm").AddComponent<BgmJojulja>();
        central.Bgm.gameObject.AddComponent<AudioSource>().loop = true;
        GameObject weather = Add(manager.transform, "Weather");
        weather.AddComponent<WeatherController>().buttonSpace = 100f;
        AudioSource rain = Add(weather.transform, "RainSound").AddComponent<AudioSource>();
        rain.clip = Clip("rain", 10f);
        rain.loop = true;

        // At y -100 the tray and its objects lie far below every level, so only its own camera
        // shows them; Program.Point uses that camera for any object under this path.
        GameObject tray = Add(manager.transform, "CharacterSelection", 0f, -100f);
        JuingongSeontakJojulja selection = tray.AddComponent<JuingongSeontakJojulja>();
        selection.m_OpenedHeight = -2f;
        selection.m_ClosedHeight = 2f;
        selection.m_CharactersInScene = new System.Collections.Generic.List<Juingong>();
        selection.m_CharactersInGUI = new System.Collections.Generic.List<Juingong>();
        // The tray camera sits at world y -98, 2 above the tray.
        GameObject trayCamera = Add(tray.transform, "Camera", 0f, 2f, -50f);
        trayCamera.AddComponent<Camera>();
        Disabled<TweenPosition>(trayCamera);
        GameObject rig = Add(tray.transform, "Rig");
        Disabled<TweenPosition>(rig);
        Add(rig.transform, "RigHolder");
        // The rig and its RigHolder start inactive.
        rig.SetActive(false);
        central.m_CharSelectionR = selection;

        Transform gui = Add(manager.transform, "GUI").transform;
        central.Gui = gui;
        Transform buttons = Add(gui, "Button").transform;
        Disabled<TweenPosition>(Sprite(buttons, "CharSelectionButton", -800f, -400f));
        Transform weatherButtons = Sprite(buttons, "WeatherButton", 800f, 400f).transform;
        foreach (string name in new[] { "Day", "Sunset", "Night", "Rain" })
            Disabled<BoxCollider>(Sprite(weatherButtons, name));
        // The whole button group starts inactive.
        buttons.gameObject.SetActive(false);
        Timer timer = Add(gui, "Timer").AddComponent<Timer>();
        timer.timeText = Add(timer.transform, "Timer", -515f, -432f).AddComponent<UILabel>();
        central.lockScreen = Sprite(gui, "LockScreen");
        Sprite(central.lockScreen.transform, "AdButton");
        central.lockScreen.SetActive(false);
        central.bannerBar = Sprite(gui, "BannerBar").transform;
        central.bannerBar.gameObject.SetActive(false);

        // A root of its own, not under Game, and at z -30 in front of the levels.
        GameObject introRoot = Add(null, "Intro", 0f, 0f, -30f);
        Intro intro = introRoot.AddComponent<Intro>();
        intro.IntroParent = introRoot.transform;
        intro.ButtonClick = introRoot.AddComponent<AudioSource>();
        intro.ButtonClick.clip = Clip("click");
        Sprite(introRoot.transform, "Logo", 0f, 2f);
        Sprite(introRoot.transform, "StartButton", 0f, -2f);
        Sprite(introRoot.transform, "Fade", 0f, 0f, -1f).AddComponent<Fader>().GetComponent<SpriteRenderer>().color = Color.black;
        intro.Promotion = Sprite(introRoot.transform, "Promotion", 0f, 0f, -0.5f).transform;
        Sprite(intro.Promotion, "CloseButton", 3f, 3f);
    }

    // The parts every level has: its SceneData, background, sky, rain and ground.
    static SceneData Level(string name, int number, bool locked, float groundWidth)
    {
        // The root's name is the scene name, the first part of a Program.Find path such as
        // "Beach/Boy".
        GameObject root = new GameObject(name);
        SceneData data = root.AddComponent<SceneData>();
        data.levelNum = number;
        data.levelName = name;
        data.isLockScene = locked;
        // The floor rectangle covers x 0 to 36 and y -5 to 5.
        data.m_FloorRects = new Rect(0f, -5f, 36f, 10f);
        data.audioClip = Clip(name + "Music", 60f);
        data.audioVolume = 0.5f;
        // At x 18, the middle of the 36 wide floor, and at z 8 behind the props.
        data.bgGrp = Sprite(root.transform, "bgGrp", 18f, 0f, 8f).transform;
        GameObject sky = Sprite(Add(root.transform, "BGSkyGroup").transform, "Sky", 18f, 3f, 9f);
        // Index 0 is day, 1 sunset, 2 night, as BackgroundBlending reads them; for Beach the
        // sprites are BeachDay, BeachSunset and BeachNight.
        sky.AddComponent<BackgroundBlending>().m_Backgrounds = new[] { "Day", "Sunset", "Night" }.Select(s => new Sprite { name = name + s }).ToArray();
        Add(root.transform, "RainParticle").AddComponent<ParticleSystem>();
        // Centred at half its width, the ground spans x 0 to groundWidth and y -5 to -2; the
        // Restaurant's 36 covers the whole floor.
        GameObject ground = Add(root.transform, "Ground", groundWidth / 2f, -3.5f, 5f);
        ground.layer = GroundLayer;
        Box(ground, groundWidth, 3f);
        return data;
    }

    public static void Beach()
    {
        // The Beach ground spans x 0 to 24, leaving 24 to 36 for the water.
        Transform beach = Level("Beach", 0, false, 24f).transform;
        // Centred at 30 and 12 wide, the water covers x 24 to 36, from the ground's end to the
        // floor's edge.
        GameObject water = Sprite(beach, "Water", 30f, -3.25f, 5f);
        water.layer = WaterLayer;
        Box(water, 12f, 3.5f);
        // The boy is on floor 0 and the girl in the Restaurant on floor 1.
        Character(beach, "Boy", 6f, -3f, 0);
        MountRefactor hat = Prop<MountRefactor>(beach, "Hat", 3f, -3f, 0.8f, 0.5f);
        hat.m_Type = MountType.Hat;
        // In the character's units: 0.006 is about 0.32 world units under the 53 scale.
        hat.m_Position = new Vector3(0f, 0.006f, -0.001f);
        NextSignButton sign = Button<NextSignButton>(beach, "SignToRestaurant", 16f, -2.5f);
        // The name must match a key registered above.
        sign.sceneName = "Restaurant";
        // a bed: a seat that lays a character down asleep
        AnimationSnapper seat = Holder<AnimationSnapper>(beach, "Bed", 1f, -3f, 1.5f, "Character");
        seat.m_AnimationName = "LieOnMat";
        seat.m_EmotionName = "Sleep";
    }

    public static void Restaurant()
    {
        Transform restaurant = Level("Restaurant", 1, true, 36f).transform;
        Character(restaurant, "Girl", 8f, -3f, 1);
        ArmsUpMount cake = Prop<ArmsUpMount>(restaurant, "Cake", 5f, -3f, 0.6f, 0.5f);
        // Tagged Food, unlike the hat and key.
        cake.tag = "Food";
        cake.m_Type = MountType.RightHand;
        NextSignButton sign = Button<NextSignButton>(restaurant, "SignToBeach", 14f, -2.5f);
        sign.sceneName = "Beach";
    }
}
