// The program's one scene, built in code as Unity would load it: each object with what the inspector
// would set. The example and the tests load it.
using Gamekit3D;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.IAP;
using WelbeVel.Timers;
using WelbeVel.UI;

/// <summary>
/// Builds every object in its constructor, so each new GameScene adds a fresh set of GameObjects to
/// the scene. The fields give the example direct handles on the parts it drives and prints.
/// </summary>
public class GameScene {
    public readonly CarCameras Cameras;
    public readonly CarCamerasConfig Forklift;
    /// <summary>
    /// Tagged Player so it matches the trap's tagMask below; the program later gives it a Collider
    /// and sends that collider to the trap.
    /// </summary>
    public readonly GameObject Player = new GameObject("Player") { tag = "Player" };
    public readonly DestroyOnTrigger Trap;
    public readonly Image GifImage;
    /// <summary>
    /// Three frames with their own names, so the sprite name the program prints each frame tells
    /// them apart.
    /// </summary>
    public readonly Sprite[] GifFrames = { new Sprite { name = "frame0" }, new Sprite { name = "frame1" }, new Sprite { name = "frame2" } };
    public readonly MenuManager Menu;
    public readonly MissionSelectionButton[] Buttons = new MissionSelectionButton[4];
    public readonly Barrier[] Barriers;
    public readonly MissionSelectionList MissionList;
    public readonly MusicSetter Music;
    public readonly LineRenderer Line;
    public readonly ObjectiveNavHandler Objective;
    public readonly Transform Aux = new GameObject("AUX").transform;
    public readonly PalletCounter Pallets;
    public readonly TimerBase Timer;
    public readonly TestAd Ad;
    /// <summary>
    /// DefaultProduct.GetProductMetadata passes Price, Title and Description on unchanged as the
    /// localized price, title and description.
    /// </summary>
    public readonly DefaultProduct Product = new DefaultProduct { ID = "no_ads", Title = "No ads", Description = "Removes the ads", Price = "$1.99", Sprite = new Sprite() };
    public readonly IAPButtonDefault Store;

    public GameScene() {
        // The MainCamera tag is what Camera.main looks up. Cameras is read with GetComponent after
        // the reset handler is added, so it is whatever CarCameras the camera object holds then,
        // or null if it has none.
        Cameras = Scene.Create<Camera>("Main Camera", c => c.gameObject.tag = "MainCamera").gameObject.AddComponent<OrbitCameraResetHandler>().GetComponent<CarCameras>();
        // Named Forklift, the ID the program puts in its ChangeControlTypeEvent.
        Forklift = Scene.Create<VehicleControllerBase>("Forklift", v => v.VehicleType = VehicleType.Forklift).gameObject.AddComponent<CarCamerasConfig>();
        // cameraPos is a separate root object, and its position is set in world space.
        Forklift.cameraPos = new GameObject("CameraPos").transform;
        Forklift.cameraPos.position = new Vector3(0, 4, -8);
        Player.transform.position = new Vector3(1, 0, 2);
        Trap = Scene.Create<DestroyOnTrigger>("Trap", d => d.tagMask = "Player");
        GifImage = Scene.Create<Image>("GifImage");
        Scene.Create<GifAnim>("Gif", g => g.Frames = GifFrames, GifImage.transform);

        Menu = Scene.Create<MenuManager>("MenuManager", m => {
            m.MessagePanel = new GameObject("MessagePanel");
            m.MessageText = Scene.Create<Text>("MessageText");
            m.CancelButton = new GameObject("CancelButton");
        });
        // New GameObjects start active, so the panel is switched off here; AnswerMessage in the
        // program does nothing while the panel stays off.
        Menu.MessagePanel.SetActive(false);
        for (int i = 0; i < Buttons.Length; i++) {
            // Named MissionButton0 to MissionButton3, each with three star objects, a Bonus name,
            // a BonusIcon sprite and a selection marker, which PrintMenu shows.
            Buttons[i] = Scene.Create<MissionSelectionButton>("MissionButton" + i, b => {
                b.Stars = new[] { new GameObject("Star"), new GameObject("Star"), new GameObject("Star") };
                b.MissionName = Scene.Create<Text>("Name", t => t.text = "Bonus");
                b.MissionImage = Scene.Create<Image>("Image", m => m.sprite = new Sprite { name = "BonusIcon" });
                b.SelectedMarker = new GameObject("Selected");
            });
        }
        Barriers = new[] { Scene.Create<Barrier>("Barrier0"), Scene.Create<Barrier>("Barrier1") };
        MissionList = Scene.Create<MissionSelectionList>("MissionList", l => {
            l.Buttons = Buttons;
            l.BarrierButtons = Barriers;
            l.StarsLabel = Scene.Create<Text>("StarsLabel");
            l.ScrollView = Scene.Create<ScrollRect>("ScrollView");
        });

        Music = Scene.Create<MusicSetter>("Music", m => m.clip = new AudioClip { name = "Theme" });
        // LineNav requires a LineRenderer, so the line read here sits on the same object.
        Line = Scene.Create<LineNav>("LineNav").GetComponent<LineRenderer>();
        Objective = Scene.Create<ObjectiveNavHandler>("Objective", o => o.transform.position = new Vector3(10, 0, 5));
        // PalletText looks under Aux for a child named PalletUI(Clone), the name Instantiate gives
        // a copy of palletUi.
        Aux.SetParent(new GameObject("HUD") { tag = "HUD" }.transform, false);
        GameObject palletUi = Scene.Create<DisplayTextSetter>("PalletUI").gameObject;
        Pallets = Scene.Create<PalletCounter>("PalletCounter", p => {
            // The fields are named by string, so the compiler does not check that PalletCounter
            // still has them.
            Scene.Set(p, "_uiPrefab", palletUi);
            Scene.Set(p, "palletTotal", 5);
        });
        Timer = Scene.Create<TimerBase>("Timer", t => {
            Scene.Set(t, "_isUsingFormatedTime", true);
            // Created here because the program adds its listener to this event right after
            // construction.
            t.OnTimerFormattedElapsedTime = new TimerFormattedElapsedTimeEvent();
        });

        Ad = Scene.Create<TestAd>("AdButton");
        Store = Scene.Create<IAPButtonDefault>("StoreButton", b => {
            b.IAPProduct = Product;
            b.PriceText = Scene.Create<Text>("Price");
            b.TitleText = Scene.Create<Text>("Title");
            b.DescriptionText = Scene.Create<Text>("Description");
            b.Image = Scene.Create<Image>("Image");
        });
    }

    // The pallet counter's copy of its HUD prefab, made at its Start.
    public Text PalletText => Aux.FindChild("PalletUI(Clone)").GetComponent<Text>();
}
