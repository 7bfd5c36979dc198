using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Lays out what the game's scene holds, wiring each inspector field the scripts use, then wakes
/// it. Sprites and clips are blank placeholders.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        var camera = Make("Main Camera", null, 0, 0, typeof(Camera), typeof(CameraResize));
        camera.tag = "MainCamera";
        var field = Make("Field", null, 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        field.sprite = new Sprite("Field", 16, 9);
        camera.GetComponent<CameraResize>().target = field;

        var backgrounds = new[] { new Sprite("Background1", 4, 3), new Sprite("Background2", 4, 3) };
        var background = Make("Background", null, 0, 0, typeof(SpriteRenderer), typeof(Background));
        background.GetComponent<SpriteRenderer>().sprite = backgrounds[0];
        background.GetComponent<Background>().Type = ScaleType.Both;

        var maps = new[] { Map("Map1"), Map("Map2") };
        Make("Ground", null, 0, -4, typeof(Collider2D)).tag = "Ground";
        Make("GoalLeft", null, -6, -2, typeof(Goal), typeof(Collider2D)).GetComponent<Goal>().team = Team.Left;
        Make("GoalRight", null, 6, -2, typeof(Goal), typeof(Collider2D)).GetComponent<Goal>().team = Team.Right;

        var couple = Make("Couple", null, 0, -1, typeof(Rigidbody2D));
        var playerL = Player("PlayerL", couple.transform, -2, Team.Left);
        var playerR = Player("PlayerR", couple.transform, 2, Team.Right);
        var ball = Make("Ball", couple.transform, 0, 3, typeof(Ball), typeof(Rigidbody2D), typeof(Collider2D));

        var game = Make("GameManager", null, 0, 0, typeof(GameManager)).GetComponent<GameManager>();
        game.couple = couple;
        game.playerL = playerL;
        game.playerR = playerR;
        game.ball = ball.GetComponent<Ball>();
        game.background = background.GetComponent<SpriteRenderer>();
        game.maps = maps;
        game.listBackground = backgrounds;

        var skins = Make("SkinManager", null, 0, 0, typeof(SkinManager)).GetComponent<SkinManager>();
        skins.skinsL = Skins("L");
        skins.skinsR = Skins("R");
        var sound = Make("SoundManager", null, 0, 0, typeof(SoundManager), typeof(AudioSource)).GetComponent<SoundManager>();
        sound.sfxSource = sound.gameObject.GetComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.clips = Enum.GetNames(typeof(SoundType)).Select(n => new AudioClip(n)).ToArray();
        Make("IAPManager", null, 0, 0, typeof(IAPManager));
        Make("UnityAdsManager", null, 0, 0, typeof(UnityAdsManager));
        Make("AdmobController", null, 0, 0, typeof(Plugin.AdmobController));

        var gui = Make("GUIManager", null, 0, 0, typeof(GUIManager)).GetComponent<GUIManager>();
        gui.mainmenu = Panel<MainMenu>("MainMenu", 0);
        gui.mainmenu.gameObject.AddComponent<Email>();
        gui.mainmenu.gameObject.AddComponent<SocialNetwork>();

        var hud = gui.gamehud = Panel<GameHud>("GameHud", 0);
        hud.btnLeft = Make("BtnLeft", hud.transform);
        hud.btnRight = Make("BtnRight", hud.transform);
        hud.tapToStart = Make("TapToStart", hud.transform);
        hud.txtLeftScore = Make("TextLeftScore", hud.transform, 0, 0, typeof(Text)).GetComponent<Text>();
        hud.txtRightScore = Make("TextRightScore", hud.transform, 0, 0, typeof(Text)).GetComponent<Text>();
        hud.textAnim = (RectTransform)Make("TextAnim", hud.transform, 0, 600, typeof(RectTransform)).transform;
        hud.greenscore = Make("GreenScore", hud.textAnim).transform;
        hud.yellowscore = Make("YellowScore", hud.textAnim).transform;
        hud.gameObject.SetActive(false);

        var setting = gui.setting = Panel<Setting>("Setting", 750);
        setting.transform = (RectTransform)setting.gameObject.transform;
        var toggles = setting.gameObject.AddComponent<ToggleMusic>();
        setting.ToggleMusic = Toggle("ToggleMusic", setting.transform, toggles.OnMusicChanged);
        setting.ToggleSound = Toggle("ToggleSound", setting.transform, toggles.OnSoundChanged);
        setting.gameObject.SetActive(false);

        gui.pause = Panel<Pause>("Pause", 750);
        gui.pause.transform = (RectTransform)gui.pause.gameObject.transform;
        gui.pause.gameObject.SetActive(false);

        var over = gui.gameover = Panel<GameOver>("GameOver", 700);
        over.thisTransform = (RectTransform)over.transform;
        over.leftWin = Make("LeftWin", over.transform, 0, 0, typeof(Image)).GetComponent<Image>();
        over.rightWin = Make("RightWin", over.transform, 0, 0, typeof(Image)).GetComponent<Image>();

        var choose = gui.choosePlayer = Panel<ChoosePlayer>("ChoosePlayer", 0);
        choose.btnPlay = Make("BtnPlay", choose.transform);
        choose.btnWatchVideo = Make("BtnWatchVideo", choose.transform);
        choose.btnLocked = Make("BtnLocked", choose.transform);
        choose.character = Player("SelectCharacter", null, 0, Team.Right);
        choose.character.isCharacterSelect = true;
        choose.character.gameObject.SetActive(false);
        choose.gameObject.SetActive(false);

        Engine.Load();
    }

    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static T Panel<T>(string name, float y) where T : Component =>
        Make(name, null, 0, y, typeof(RectTransform), typeof(T)).GetComponent<T>();

    static Map Map(string name)
    {
        var map = Make(name, null, 0, 0, typeof(Map)).GetComponent<Map>();
        map.startPos = Make("Start", map.transform, 0, -1).transform;
        return map;
    }

    static Character Player(string name, Transform parent, float x, Team team)
    {
        var go = Make(name, parent, x, 0, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(GroundCheck), typeof(Collider2D));
        var c = go.AddComponent<Character>();
        c.team = team;
        c.thisRigidbody = go.GetComponent<Rigidbody2D>();
        c.body = go.GetComponent<SpriteRenderer>();
        c.leg1MinAngle = c.leg2MinAngle = -30;
        c.leg1MaxAngle = c.leg2MaxAngle = 30;
        go.GetComponent<GroundCheck>().character = c;
        c.hingeJointLeg1 = Leg(c, "Leg1", -0.3f);
        c.hingeJointLeg2 = Leg(c, "Leg2", 0.3f);
        c.leg1 = c.hingeJointLeg1.GetComponent<SpriteRenderer>();
        c.leg2 = c.hingeJointLeg2.GetComponent<SpriteRenderer>();
        Make("Head", go.transform, 0, 1, typeof(Head), typeof(Collider2D)).GetComponent<Head>().character = c;
        var fx = Make("FxDead", go.transform, 0, 0, typeof(ParticleSystem));
        fx.SetActive(false);
        c.fxDead = fx.GetComponent<ParticleSystem>();
        return c;
    }

    static HingeJoint2D Leg(Character c, string name, float x)
    {
        var leg = Make(name, c.transform, x, -1, typeof(HingeJoint2D), typeof(SpriteRenderer), typeof(Leg), typeof(Collider2D));
        leg.GetComponent<Leg>().character = c;
        return leg.GetComponent<HingeJoint2D>();
    }

    static Skin[] Skins(string team) => Enumerable.Range(0, 3).Select(i => new Skin
    {
        body = new Sprite(team + i + " body", 1, 2),
        leg1 = new Sprite(team + i + " leg1", 0.3f, 1),
        leg2 = new Sprite(team + i + " leg2", 0.3f, 1)
    }).ToArray();

    static Toggle Toggle(string name, Transform parent, UnityAction<bool> listener)
    {
        var toggle = Make(name, parent, 0, 0, typeof(Toggle)).GetComponent<Toggle>();
        toggle.isOn = true;
        toggle.onValueChanged.AddListener(listener);
        return toggle;
    }
}
