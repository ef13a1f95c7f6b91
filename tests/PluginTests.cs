/*
 * Checks the plugin pieces: a Fungus command that activates objects, a PlayMaker action that draws
 * a line, a sample script with a timed coroutine, and the base enemy class. The command and the
 * action run inside their hosts, a flowchart block and an FSM state, so each test builds that host
 * first and lets it drive the code.
 */
using com.belvotix.playmaker.actions;
using Fungus;
using UnityEngine;
using Xunit;

public class PluginTests : SceneTest
{
    [Fact]
    public void ActivateCommandActivatesItsObjectAndTheBlockGoesOn()
    {
        var flowchart = new GameObject("Flowchart").AddComponent<Flowchart>();
        var first = flowchart.gameObject.AddComponent<ActiveGameObject>();
        var second = flowchart.gameObject.AddComponent<ActiveGameObject>();
        (first.targetGo, second.targetGo) = (new GameObject("Door"), new GameObject("Light"));
        first.targetGo.SetActive(false);
        second.targetGo.SetActive(false);
        // The block holds two commands, so the second target only activates if the first command
        // lets execution continue.
        flowchart.blocks.Add(new Block { blockName = "Open", commandList = { first, second } });

        flowchart.ExecuteBlock("Open");
        Assert.True(first.targetGo.activeSelf && second.targetGo.activeSelf);
    }

    [Theory]
    [InlineData(true, 5)]
    [InlineData(false, 1)]
    public void LineRunsFromTheOriginToTheOwnerOnceOrEveryFrame(bool everyFrame, float lastX)
    {
        var fsm = new GameObject("Line").AddComponent<PlayMakerFSM>();
        var line = fsm.gameObject.AddComponent<LineRenderer>();
        var action = new LineRenderAction();
        fsm.Fsm.AddState("draw", action);
        (action.oriPos.Value, action.everyFrame) = (new Vector3(0, 2, 0), everyFrame);
        fsm.transform.position = new Vector3(1, 0, 0);

        // Logged holds back the action's log output while the two frames run.
        Logged(() =>
        {
            Frames(1);
            fsm.transform.position = new Vector3(5, 0, 0);
            Frames(1);
        });
        // The start point stays the origin, (0,2,0), in both cases.
        Assert.Equal(new Vector3(0, 2, 0), line.GetPosition(0));
        Assert.Equal(new Vector3(lastX, 0, 0), line.GetPosition(1));
    }

    [Fact]
    public void CustomScriptLogsAndItsCoroutineWaitsGameTime()
    {
        var script = new GameObject("Script").AddComponent<CustomScript>();
        script.timeToWait = 1;
        Assert.Contains("Called my function", Logged(script.MyFunction).log);
        var log = Logged(() =>
        {
            script.StartCoroutine(script.MyCoroutine());
            // Half of the one-second wait passes: the coroutine has started but not finished.
            Frames(1, 0.5f);
        }).log;
        Assert.Contains("Called my coroutine", log);
        Assert.DoesNotContain("finished", log);
        // The next 0.5 s reaches the full second of game time, and only then does the finish
        // message appear.
        Assert.Contains("Coroutine finished", Logged(() => Frames(1, 0.5f)).log);
    }

    /// <summary>
    /// A minimal subclass that records its death, so the test can see that the override runs.
    /// </summary>
    class Slime : EnemyBase
    {
        public bool dead;
        public override void Dead() => dead = true;
    }

    [Fact]
    public void EnemyTakesItsOwnSpriteRendererAndDiesItsOwnWay()
    {
        var go = new GameObject("Slime");
        var image = go.AddComponent<SpriteRenderer>();
        EnemyBase enemy = go.AddComponent<Slime>();
        enemy.Dead();
        // The base class picks up the SpriteRenderer already on its own object as showImage.
        Assert.Same(image, enemy.showImage);
        Assert.True(((Slime)enemy).dead);
    }
}
