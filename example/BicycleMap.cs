// The host's part for the bicycle map scene: builds its objects, sets their inspector fields
// while they are inactive, activates them as a scene load does, and runs the frames.
using System.Collections.Generic;
using System.Linq;
using Fungus;
using UnityEngine;
using UnityEngine.UI;

public class BicycleMap
{
    public const float FrameTime = 0.05f;
    public static readonly string[] Messages = { "TimesUp", "school_Attached", "dialogue_Guard", "dialogue_OutGate" };
    public readonly Flowchart flowchart;
    public readonly Bicycle_DataUI hud;
    public readonly Bicycle_PlayerCtrl player;
    public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    readonly List<GameObject> loaded = new List<GameObject>();

    //  (0,2) ------ (2,2) back gate -- (4,2) ---- school (6,2)
    //    | card       | gate road        |
    //  (0,0) start -- (2,0) gate ------- (4,0)      with a coin on each road of the bottom row
    public BicycleMap()
    {
        flowchart = Add<Flowchart>("Flowchart");
        foreach (var message in Messages)
        {
            flowchart.blocks.Add(new Block { blockName = message, message = message });
        }

        hud = Add<Bicycle_DataUI>("HUD");
        hud.totalSteps = 8;
        hud.targetConis = 2;
        hud.currentCoinsText = Add<Text>("CurrentCoins");
        hud.coinsLeftText = Add<Text>("CoinsLeft");
        hud.stepsLeftText = Add<Text>("StepsLeft");
        hud.slider = Add<Slider>("StepsSlider");
        hud.shakeCtlFsm = Add<PlayMakerFSM>("Shake");

        player = Add<Bicycle_PlayerCtrl>("Player");
        player.gameObject.AddComponent<Collider2D>().radius = 0.1f;
        player.flowchart = flowchart;
        player.uiCanvas = hud;
        player.testCollider = Add<Image>("TestCollider");
        foreach (var direction in new[] { "up", "down", "left", "right" })
        {
            buttons[direction] = Add<Button>("Btn_" + direction);
            buttons[direction].onClick.AddListener(() => player.MoveBtnClicked(direction));
        }
        player.btn_Up = buttons["up"];
        player.btn_Down = buttons["down"];
        player.btn_Left = buttons["left"];
        player.btn_Right = buttons["right"];

        Crossing("Start", 0, 0, up: true, right: true);
        player.theGate = Crossing("Gate", 2, 0, up: true, left: true, right: true, instantRoad: true).gameObject;
        Crossing("East", 4, 0, up: true, left: true);
        Crossing("NorthWest", 0, 2, down: true, right: true);
        player.outGate = Crossing("BackGate", 2, 2, left: true, right: true, outGate: true).gameObject;
        Crossing("North", 4, 2, down: true, left: true, right: true);
        player.innerGate = Add<Transform>("InnerGate").gameObject;
        Trigger("School", "Bicycle_School", 6, 2);
        Trigger("Card", "Bicycle_XiaoQuCard", 0, 1);
        Coin(1, 0);
        Coin(3, 0);

        loaded.ForEach(go => go.SetActive(true));
        Engine.Frame(FrameTime);
    }

    public IEnumerable<string> EnabledButtons() => buttons.Where(pair => pair.Value.interactable).Select(pair => pair.Key);

    // Clicks the button as a player would and runs frames until the player stops; false when the
    // button is disabled.
    public bool Move(string direction)
    {
        if (!buttons[direction].Click())
        {
            return false;
        }
        int frames = 0;
        do
        {
            Engine.Frame(FrameTime);
        }
        while (player.speed > 0 && ++frames < 10000);
        return true;
    }

    T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        go.transform.position = new Vector3(x, y, 0);
        loaded.Add(go);
        return go.AddComponent<T>();
    }

    Collider2D Trigger(string name, string tag, float x, float y)
    {
        var collider = Add<Collider2D>(name, x, y, tag);
        collider.radius = 0.1f;
        return collider;
    }

    Bicycle_Branches Crossing(string name, float x, float y, bool up = false, bool down = false, bool left = false, bool right = false, bool instantRoad = false, bool outGate = false)
    {
        var crossing = Trigger(name, "Bicycle_Branch", x, y).gameObject.AddComponent<Bicycle_Branches>();
        crossing.up = up;
        crossing.down = down;
        crossing.left = left;
        crossing.right = right;
        crossing.instantRoad = instantRoad;
        crossing.outGate = outGate;
        crossing.playerCtrl = player;
        return crossing;
    }

    void Coin(float x, float y)
    {
        var coin = Trigger("Coin", "Untagged", x, y).gameObject.AddComponent<Bicycle_Coin>();
        coin.gameObject.AddComponent<Animator>();
        coin.gameObject.AddComponent<SpriteRenderer>();
        coin.dataManager = hud;
        coin.playerCtrl = player;
    }
}
