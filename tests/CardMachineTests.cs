/*
 * Checks the card machine scene: spawn points that copy the machine's position, the handler that
 * runs the machine's flowchart and saves its mood, the card asset type, and the music controller
 * that feeds saved moods to FMOD event parameters. Each saved mood is a PlayerPrefs float that
 * FmodCtrl copies into an emitter parameter of the same name.
 */
using System.Linq;
using System.Reflection;
using FMODUnity;
using Fungus;
using UnityEngine;
using Xunit;

public class CardMachineTests : SceneTest
{
    [Fact]
    public void BirthSpotTakesTheMachinePositionAndTheComeOutSpotItsX()
    {
        var spots = Inactive<CardBirthSpot>();
        (spots.upMachineUI, spots.birthSpot, spots.cardComeOutSpot) = (new GameObject("Machine"), new GameObject("Birth"), new GameObject("ComeOut"));
        spots.upMachineUI.transform.position = new Vector3(3, 4, 0);
        spots.cardComeOutSpot.transform.position = new Vector3(0, -2, 1);
        spots.gameObject.SetActive(true);
        Frames(1);
        // The birth spot takes the machine's full position, (3,4,0).
        Assert.Equal(new Vector3(3, 4, 0), spots.birthSpot.transform.position);
        // The come-out spot takes only the machine's x of 3; its own y of -2 and z of 1 stay.
        Assert.Equal(new Vector3(3, -2, 1), spots.cardComeOutSpot.transform.position);
    }

    [Fact]
    public void HandlerRunsItsOwnFlowchartAndStoresTheMachineMood()
    {
        var handler = new GameObject("Handler").AddComponent<FlowchartHandler>();
        handler.flowchart = new GameObject("Machine").AddComponent<Flowchart>();
        var other = new GameObject("Other").AddComponent<Flowchart>();
        handler.flowchart.blocks.Add(new Block { message = "run" });
        other.blocks.Add(new Block { message = "run" });

        handler.SendRunToFlowChart();
        // Only the handler's own flowchart runs "run"; another flowchart with the same block stays
        // at 0.
        Assert.Equal((1, 0), (handler.flowchart.blocks[0].executionCount, other.blocks[0].executionCount));
        handler.SetCardMachineState(FlowchartHandler.CardMachineStates.again);
        // The mood is saved as a float under cardMachineEmo: again stores 2 and cum stores 3.
        Assert.Equal(2, PlayerPrefs.GetFloat("cardMachineEmo"));
        handler.SetCardMachineState(FlowchartHandler.CardMachineStates.cum);
        Assert.Equal(3, PlayerPrefs.GetFloat("cardMachineEmo"));
    }

    [Fact]
    public void CardIsAnAssetFromTheCardMenu()
    {
        Assert.IsAssignableFrom<ScriptableObject>(ScriptableObject.CreateInstance<CK_Card>());
        Assert.Equal("CK/Card", typeof(CK_Card).GetCustomAttribute<CreateAssetMenuAttribute>().menuName);
    }

    [Fact]
    public void MusicParametersFollowTheSavedMoods()
    {
        var emitter = new GameObject("Music").AddComponent<StudioEventEmitter>();
        var music = emitter.gameObject.AddComponent<FmodCtrl>();
        string[] keys = { "_BicycleEmo", "dxcEmo", "fmod_Global", "ckEmo", "cardMachineEmo" };
        for (int i = 0; i < keys.Length; i++)
        {
            // Each key gets a distinct value, 1 to 5, so a swapped mapping would fail.
            PlayerPrefs.SetFloat(keys[i], i + 1);
        }
        Frames(1);
        // The saved key "_BicycleEmo" feeds the parameter "BicycleEmo" without its underscore; the
        // other keys match their parameter names.
        Assert.Equal(new[] { 1f, 2, 3, 4, 5 }, new[] { "BicycleEmo", "dxcEmo", "fmod_Global", "ckEmo", "cardMachineEmo" }.Select(name => emitter.parameters[name]));

        music.Bicycle_ShutdownPara("BicycleEmo", 0);
        // Bicycle_ShutdownPara sets the named parameter directly, here to 0.
        Assert.Equal(0, emitter.parameters["BicycleEmo"]);
    }
}
