/*
 * Checks the bicycle scene's single components one at a time: coin pickup, the coin and step
 * display, the bike make-up picker, the riding boy, the scrolling background, the
 * dialogue-to-state-machine bridge and the shaped button. Each test builds its objects inactive
 * with Inactive, fills in the fields and then activates them, so the components' start-up code
 * sees complete references. Frames then advances time in fixed steps of 0.05 seconds unless a test
 * passes its own.
 */
using Bicycle;
using Fungus;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BicycleTests : SceneTest
{
    [Theory]
    [InlineData(PlayerCurrentDirection.up, 0.3f)]
    [InlineData(PlayerCurrentDirection.left, 0f)]
    public void CoinCountsOnceThenGrowsShrinksAndHides(PlayerCurrentDirection heading, float drift)
    {
        // Both the UI and the player stay inactive; the coin only reads their fields.
        var ui = Inactive<Bicycle_DataUI>();
        var player = Inactive<Bicycle_PlayerCtrl>();
        player.currentDirection = heading;
        var rider = new GameObject("Rider").AddComponent<Collider2D>();
        var coin = Inactive<Bicycle_Coin>("Coin");
        coin.gameObject.AddComponent<Collider2D>();
        coin.gameObject.AddComponent<SpriteRenderer>();
        coin.dataManager = ui;
        coin.playerCtrl = player;
        // The coin is activated only after its fields are filled, and the Animator is added
        // afterwards, so the test can read the triggers it receives.
        coin.gameObject.SetActive(true);
        var animator = coin.gameObject.AddComponent<Animator>();

        Frames(1);
        // The rider starts away from the coin and moves onto it a frame later, so the overlap
        // begins on one frame only.
        rider.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        rider.transform.position = coin.transform.position;
        Frames(1);
        // One pickup raises currentCoins from 0 to 1 and lowers coinsLeft by one, leaving 39.
        Assert.Equal((1, 39), (ui.currentCoins, ui.coinsLeft));
        Assert.Contains("flash", animator.triggers);

        // Four frames of 0.05 s (0.2 s) into the effect the coin is at double scale; six more
        // frames (0.5 s in all) it has shrunk to zero height and switched itself off.
        Frames(4);
        Assert.Equal(2, coin.transform.localScale.x, 3);
        Frames(6);
        Assert.False(coin.gameObject.activeSelf);
        Assert.Equal(0, coin.transform.localScale.y, 3);
        // Heading up drifts the coin 0.3 along x while heading left leaves x at 0; y ends at 0.3
        // for both headings.
        Assert.Equal(drift, coin.transform.localPosition.x, 3);
        Assert.Equal(0.3f, coin.transform.localPosition.y, 3);
    }

    [Fact]
    public void DataUIShowsCoinsAndStepsAndShakesUnderFiveSteps()
    {
        var ui = Inactive<Bicycle_DataUI>();
        ui.totalSteps = 7;
        ui.currentCoinsText = new GameObject("Coins").AddComponent<Text>();
        ui.stepsLeftText = new GameObject("Steps").AddComponent<Text>();
        ui.slider = new GameObject("Slider").AddComponent<Slider>();
        ui.shakeCtlFsm = new GameObject("Shake").AddComponent<PlayMakerFSM>();
        ui.gameObject.SetActive(true);
        // The counter accumulates: 1 + 2 gives 3, shown against 10, and the steps text carries
        // totalSteps.
        ui.SetCurrentCoins(1);
        ui.SetCurrentCoins(2);
        var isShake = ui.shakeCtlFsm.FsmVariables.GetFsmBool("isShake");

        Frames(1);
        Assert.Equal(("3/10", "剩余7步"), (ui.currentCoinsText.text, ui.stepsLeftText.text));
        Assert.Equal((7, 7), (ui.slider.value, ui.slider.maxValue));
        ui.stepsLeft = 4;
        Frames(1);
        // Four steps left turns on the FSM's isShake bool and five turns it off again, so shaking
        // only applies below five.
        Assert.True(isShake.Value);
        Assert.Equal(4, ui.slider.value);
        ui.stepsLeft = 5;
        Frames(1);
        Assert.False(isShake.Value);
    }

    [Fact]
    public void MakeUpCyclesEachPartAndSavesIt()
    {
        var makeUp = Inactive<Bicycle_MakeUp>();
        makeUp.head = new[] { new Sprite(), new Sprite() };
        makeUp.body = new[] { new Sprite(), new Sprite(), new Sprite() };
        makeUp.wheels = new[] { new Sprite(), new Sprite() };
        var parts = new SpriteRenderer[4];
        for (int i = 0; i < 4; i++)
        {
            parts[i] = new GameObject("Part").AddComponent<SpriteRenderer>();
        }
        (makeUp.targetHead, makeUp.targetBody, makeUp.targetWheelsL, makeUp.targetWheelsR) = (parts[0].gameObject, parts[1].gameObject, parts[2].gameObject, parts[3].gameObject);
        makeUp.gameObject.SetActive(true);
        Frames(1);

        // Each click advances that part's index by one, so every part moves from sprite 0 to
        // sprite 1; a single wheel click sets both wheel renderers.
        makeUp.BicycleOptionsBtnClicked("head");
        makeUp.BicycleOptionsBtnClicked("body");
        makeUp.BicycleOptionsBtnClicked("wheel");
        Assert.Equal((makeUp.head[1], makeUp.body[1]), (parts[0].sprite, parts[1].sprite));
        Assert.Equal((makeUp.wheels[1], makeUp.wheels[1]), (parts[2].sprite, parts[3].sprite));
        // The second click wraps for arrays of two (head and wheels back to 0) but not for body's
        // three, which reaches 2.
        makeUp.BicycleOptionsBtnClicked("head");
        makeUp.BicycleOptionsBtnClicked("body");
        makeUp.BicycleOptionsBtnClicked("wheel");
        Assert.Equal((makeUp.head[0], makeUp.body[2], makeUp.wheels[0]), (parts[0].sprite, parts[1].sprite, parts[3].sprite));
        // A part name the picker doesn't know produces an error log.
        Assert.NotEmpty(Logged(() => makeUp.BicycleOptionsBtnClicked("bell")).errors);

        makeUp.SaveTheBicycle();
        // The saved ints are the current indices, 0, 2 and 0.
        Assert.Equal((0, 2, 0), (PlayerPrefs.GetInt("Bicycle_Head"), PlayerPrefs.GetInt("Bicycle_Body"), PlayerPrefs.GetInt("Bicycle_Wheels")));
        var flowchart = new GameObject("Flowchart").AddComponent<Flowchart>();
        flowchart.blocks.Add(new Block { message = "bought" });
        // BackToDialogue finds the scene's flowchart and runs its "bought" block exactly once.
        makeUp.BackToDialogue();
        Assert.Equal(1, flowchart.blocks[0].executionCount);
    }

    [Fact]
    public void BoyRidesRightAndSlowsToTheSelectedSpeed()
    {
        var boy = Inactive<Bicycle_BoyStaticMove>();
        boy.speed = 2;
        boy.selectedSpeed = 1;
        boy.animator = boy.gameObject.AddComponent<Animator>();
        (boy.boyAnim, boy.manAnim, boy.mask) = (new RuntimeAnimatorController(), new RuntimeAnimatorController(), new GameObject("Mask"));
        boy.gameObject.SetActive(true);

        // Three frames of 0.5 s: speed eases from 2 down to selectedSpeed 1.
        Frames(3, 0.5f);
        Assert.Equal(1, boy.speed, 3);
        // The first frame covers 0.75 while slowing, then each frame covers 1 × 0.5 = 0.5 at the
        // settled speed, giving 1.75.
        Assert.Equal(0.75f + 0.5f + 0.5f, boy.transform.position.x, 3);
        boy.Accelary();
        // Accelary raises the speed from 1 to 1.7.
        Assert.Equal(1.7f, boy.speed, 3);
        boy.SetSpeed(0.5f);
        // SetSpeed changes only the current speed; selectedSpeed stays at 1.
        Assert.Equal((0.5f, 1f), (boy.speed, boy.selectedSpeed));

        // true selects boyAnim and shows the mask; false selects manAnim and hides it.
        boy.SetBoyAnim(true);
        Assert.Equal((boy.boyAnim, true), (boy.animator.runtimeAnimatorController, boy.mask.activeSelf));
        boy.SetBoyAnim(false);
        Assert.Equal((boy.manAnim, false), (boy.animator.runtimeAnimatorController, boy.mask.activeSelf));
    }

    [Fact]
    public void BackgroundScrollsWithTimeAndWrapsAt1080()
    {
        var background = new GameObject("BG").AddComponent<Bicycle_ChaseBG>();
        // Four frames of 100 s are 400 s of scrolling, and the position must come out wrapped at
        // 120.
        Frames(4, 100);
        Assert.Equal(new Vector3(120, 0, 0), background.transform.localPosition);
    }

    [Fact]
    public void DialogueFunctionSendsTheEventToTheStateMachine()
    {
        var fsm = new GameObject("FSM").AddComponent<PlayMakerFSM>();
        fsm.Fsm.AddState("idle").Transitions["go"] = "riding";
        fsm.Fsm.AddState("riding");
        var functions = new GameObject("Functions").AddComponent<Bicycle_DiaFuntions>();
        functions.fsm = fsm;
        // One frame lets the component start before the event is sent.
        Frames(1);

        // The event name must match a transition of the active state, here idle's "go" to riding.
        functions.BrodcastPMEvent("go");
        Assert.Equal("riding", fsm.Fsm.ActiveState.Name);
    }

    [Fact]
    public void ShapedButtonIgnoresClicksOnClearPixels()
    {
        var image = new GameObject("Button").AddComponent<Image>();
        image.gameObject.AddComponent<Bicycle_PolyBtns>();
        Frames(1);
        // The threshold of 0.1 makes the Image ignore raycasts where a pixel's alpha is below 0.1.
        Assert.Equal(0.1f, image.alphaHitTestMinimumThreshold);
    }
}
