using Fungus;
using UnityEngine;
using Xunit;

public class BicycleMapTests : SceneTest
{
    static bool Arrived(BicycleMap map, string message) => map.flowchart.blocks.Find(block => block.message == message).executionCount > 0;

    [Fact]
    public void MoveRidesToTheNextCrossingAndStopsOnItsCentre()
    {
        var map = new BicycleMap();

        Assert.True(map.Move("right"));

        Assert.Equal(new Vector3(2, 0, 0), map.player.transform.position);
        Assert.Equal(7, map.hud.stepsLeft);
        Assert.Equal(new[] { "up", "left", "right" }, map.EnabledButtons());
        Assert.Equal(7, ((IntegerVariable)map.flowchart.GetVariable("stepsLeft")).Value);
        Assert.Equal(2, ((IntegerVariable)map.flowchart.GetVariable("targetCoins")).Value);
    }
}
