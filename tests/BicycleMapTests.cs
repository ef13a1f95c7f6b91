/*
 * Drives a BicycleMap grid scene through Move calls and checks the player's position, the HUD step
 * count, the enabled direction buttons and which flowchart blocks ran. Crossings sit two units
 * apart and each finished move costs one step, so position and steps together trace the route.
 */
using Bicycle;
using Fungus;
using UnityEngine;
using Xunit;

public class BicycleMapTests : SceneTest
{
    /// <summary>
    /// A block counts as reached once its executionCount is above zero, so one run or several both
    /// pass.
    /// </summary>
    static bool Arrived(BicycleMap map, string message) => map.flowchart.blocks.Find(block => block.message == message).executionCount > 0;

    [Fact]
    public void MoveRidesToTheNextCrossingAndStopsOnItsCentre()
    {
        var map = new BicycleMap();

        Assert.True(map.Move("right"));

        Assert.Equal(new Vector3(2, 0, 0), map.player.transform.position);
        // ResetStepsLeft refills to 8, so one crossing leaves 7, and the flowchart's stepsLeft
        // variable holds the same value as the HUD.
        Assert.Equal(7, map.hud.stepsLeft);
        Assert.Equal(new[] { "up", "left", "right" }, map.EnabledButtons());
        Assert.Equal(7, ((IntegerVariable)map.flowchart.GetVariable("stepsLeft")).Value);
        Assert.Equal(1, ((IntegerVariable)map.flowchart.GetVariable("currentCoins")).Value);
        Assert.Equal(2, ((IntegerVariable)map.flowchart.GetVariable("targetCoins")).Value);
    }

    [Fact]
    public void CardIsTakenAndOutOfStepsIsTimesUpOnACrossingButNotAtTheSchool()
    {
        var map = new BicycleMap();
        map.Move("up");
        Assert.True(((BooleanVariable)map.flowchart.GetVariable("HasCard")).Value);
        Assert.Null(GameObject.FindWithTag("Bicycle_XiaoQuCard"));
        map.hud.stepsLeft = 1;
        map.Move("right");
        Assert.True(Arrived(map, "TimesUp"));

        // The base constructor resets only once per test, so the second route needs its own reset
        // to start from an empty scene with fresh steps.
        Engine.Reset();
        map = new BicycleMap();
        map.Move("up");
        map.Move("right");
        map.Move("right");
        map.hud.stepsLeft = 1;
        // Route: (0,0) up to (0,2), right twice to (4,2), then with one step left this right lands
        // on the school at (6,2), which runs school_Attached and not TimesUp.
        map.Move("right");
        Assert.Equal(new Vector3(6, 2, 0), map.player.transform.position);
        Assert.True(Arrived(map, "school_Attached"));
        Assert.False(Arrived(map, "TimesUp"));
    }

    [Fact]
    public void FrontGateAnswersUpWithTheGuardUntilTheDialogueOpensIt()
    {
        var map = new BicycleMap();
        map.Move("right");

        // Up from (2,0) meets the front gate: the guard dialogue runs while both steps and
        // position stay unchanged.
        map.Move("up");
        Assert.True(Arrived(map, "dialogue_Guard"));
        Assert.Equal(7, map.hud.stepsLeft);
        Assert.Equal(new Vector3(2, 0, 0), map.player.transform.position);

        // Both calls must come before the retry, or up keeps answering with the guard.
        map.player.SetGateInstantRoad(false);
        map.player.RestDirectionsOptions(true);
        map.Move("up");
        Assert.Equal(new Vector3(2, 2, 0), map.player.transform.position);
        Assert.Equal(6, map.hud.stepsLeft);
    }

    [Fact]
    public void BackGateAnswersDownWithItsDialogueUntilLeftOrOpened()
    {
        var map = new BicycleMap();
        map.Move("up");
        map.Move("right");

        // Up then right puts the player on (2,2), so down here meets the back gate.
        map.Move("down");
        Assert.True(Arrived(map, "dialogue_OutGate"));
        map.player.RestDirectionsOptions(false);
        Assert.Equal(new[] { "left", "right" }, map.EnabledButtons());
        map.Move("right");
        Assert.True(map.player.notBeforeXiaoQuOutGate);

        // Riding left back to (2,2) clears the flag that moving right set; with the gate made
        // invisible, down then reaches (2,0).
        map.Move("left");
        Assert.False(map.player.notBeforeXiaoQuOutGate);
        map.player.SetOutGateInvisible(true);
        map.player.RestDirectionsOptions(false);
        map.Move("down");
        Assert.Equal(new Vector3(2, 0, 0), map.player.transform.position);
    }

    [Fact]
    public void RetryRefillsStepsAndTurnsAreClockwiseOrCounterClockwise()
    {
        var map = new BicycleMap();
        map.Move("right");
        map.player.ResetStepsLeft();
        Assert.Equal((8, 0), (map.hud.stepsLeft, map.hud.currentCoins));

        var clockwise = new[] { PlayerCurrentDirection.up, PlayerCurrentDirection.right, PlayerCurrentDirection.down, PlayerCurrentDirection.left };
        for (int i = 0; i < 4; i++)
        {
            map.player.currentDirection = clockwise[i];
            map.player.ChangeDirect(true);
            // (i + 1) % 4 is the next heading clockwise and (i + 3) % 4 the previous one: from up,
            // true gives right and false gives left.
            Assert.Equal(clockwise[(i + 1) % 4], map.player.nextDirection);
            map.player.ChangeDirect(false);
            Assert.Equal(clockwise[(i + 3) % 4], map.player.nextDirection);
        }
    }
}
