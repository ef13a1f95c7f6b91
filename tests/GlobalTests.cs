/*
 * Checks the scene-wide objects: the Config and DontDestroy singletons that survive scene loads,
 * the dialogue cleanup, the level badges, fading, the version label and the angry meter with its
 * restart panel. Most of these read or write PlayerPrefs keys, so each test sets the keys it needs
 * before enabling the component.
 */
using System.Linq;
using Fungus;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GlobalTests : SceneTest
{
    [Fact]
    public void FirstConfigOutlivesTheSceneAndALaterCopyGoes()
    {
        var first = new GameObject("Config").AddComponent<Config>();
        var copy = new GameObject("Config").AddComponent<Config>();
        var scenery = new GameObject("Scenery");
        // The second Config destroys its own object as soon as it is added, because a first one
        // already exists.
        Assert.True(copy.gameObject == null);

        // Loading a scene removes ordinary objects like scenery but keeps the first Config.
        SceneManager.LoadScene("Next");
        Assert.True(scenery == null);
        Assert.True(first.gameObject != null);
    }

    [Fact]
    public void DontDestroyObjectOutlivesTheSceneAndItsCopyInTheSceneLoadedAgainGoes()
    {
        var first = new GameObject("Keep").AddComponent<DontDestroy>();
        SceneManager.LoadScene("Next");
        // Here the copy appears only after the load, and it is still the one destroyed, so the
        // first object keeps its place.
        var copy = new GameObject("Keep").AddComponent<DontDestroy>();
        Assert.True(first.gameObject != null);
        Assert.True(copy.gameObject == null);
    }

    [Fact]
    public void DialogueObjectsAreDroppedAndNoneIsNoError()
    {
        var dialogue = new GameObject("Dialogue") { tag = "DialogueSystem" };
        var cutScene = new GameObject("CutScene") { tag = "DXC_CutScene" };
        new GameObject("Dropper").AddComponent<DeleteDialogueSystem>();
        Frames(1);
        Assert.True(dialogue == null && cutScene == null);

        // A second dropper with no tagged objects left must finish its frame without throwing.
        new GameObject("Dropper").AddComponent<DeleteDialogueSystem>();
        Frames(1);
    }

    [Fact]
    public void BadgesFollowTheFinishedKeysOnEveryEnable()
    {
        var levels = Inactive<LevelImageController>();
        (levels.level1ImgGo, levels.level2ImgGo, levels.level3ImgGo) = (new GameObject("1"), new GameObject("2"), new GameObject("3"));
        var badges = new[] { levels.level1ImgGo, levels.level2ImgGo, levels.level3ImgGo }.Select(go => go.AddComponent<Image>()).ToArray();
        PlayerPrefs.SetInt(Config.HAS_FINISH_BICYCLE, 1);
        PlayerPrefs.SetInt(Config.HAS_FINISH_CK, 2);
        // Logged catches whatever the controller logs, so the output stays out of the test run.
        Logged(() =>
        {
            levels.gameObject.SetActive(true);
            // Only a stored value of 1 lights a badge: the key holding 2 leaves every other badge
            // off.
            Assert.Equal(new[] { true, false, false }, badges.Select(badge => badge.enabled));

            PlayerPrefs.SetInt(Config.HAS_FINISH_DXC, 1);
            levels.gameObject.SetActive(false);
            // Disabling and re-enabling makes the controller read the keys again, and the newly
            // set key lights badge two.
            levels.gameObject.SetActive(true);
        });
        Assert.Equal(new[] { true, true, false }, badges.Select(badge => badge.enabled));
    }

    [Fact]
    public void FadePictureIsRandomOrTheChosenOne()
    {
        var fade = new GameObject("Fade").AddComponent<GlobalFadeUI>();
        fade.targetSprite = fade.gameObject.AddComponent<Image>();
        fade.sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
        fade.index = 1;
        // false keeps the given index, so sprite 1 is shown.
        fade.SetFadeSprite(false);
        Assert.Same(fade.sprites[1], fade.targetSprite.sprite);

        fade.SetFadeSprite(true);
        // true draws a new index inside the array's bounds, 0 to 2, and shows that sprite.
        Assert.InRange(fade.index, 0, 2);
        Assert.Same(fade.sprites[fade.index], fade.targetSprite.sprite);
    }

    [Fact]
    public void EnteringASceneFadesOnceAndClearsTheFlag()
    {
        var fading = new GameObject("Fading").AddComponent<Globe_Fading>();
        fading.fsm = fading.gameObject.AddComponent<PlayMakerFSM>();
        fading.fsm.Fsm.AddState("idle").Transitions["global/enterScene"] = "fading";
        fading.fsm.Fsm.AddState("fading").Transitions["global/enterScene"] = "idle";
        PlayerPrefs.SetInt("_Globe_FadingBlack", 1);

        // The fading state sends the same event back to idle, so ending in fading shows the event
        // went out once, not twice, over two frames.
        Frames(2);
        Assert.Equal("fading", fading.fsm.Fsm.ActiveState.Name);
        // The flag is cleared to 0 once it has been used.
        Assert.Equal(0, PlayerPrefs.GetInt("_Globe_FadingBlack"));
    }

    [Fact]
    public void VersionLabelShowsTheGameVersion()
    {
        var label = new GameObject("Version").AddComponent<Text>();
        label.gameObject.AddComponent<Globe_GetVersion>();
        Frames(1);
        Assert.Equal("当前版本：0.1.0", label.text);
    }

    [Fact]
    public void AngryMeterFollowsTheFlowchartAndRestartRunsStart()
    {
        var ui = Inactive<XRFUIController>();
        (ui.restartPanelGo, ui.restartBtn) = (new GameObject("Panel"), new GameObject("Restart").AddComponent<Button>());
        ui.myFlowChart = new GameObject("Flowchart").AddComponent<Flowchart>();
        ui.angrySlider = new GameObject("Angry").AddComponent<Slider>();
        ui.myFlowChart.SetIntegerVariable("angry", 3);
        ui.myFlowChart.blocks.Add(new Block { blockName = "Start" });
        ui.gameObject.SetActive(true);

        Frames(1);
        // The slider reads the flowchart's angry integer of 3 and the restart panel starts hidden.
        Assert.Equal((3, false), (ui.angrySlider.value, ui.restartPanelGo.activeSelf));
        ui.ShowRestart();
        Assert.True(ui.restartPanelGo.activeSelf);
        ui.restartBtn.Click();
        // The restart button runs the Start block once and hides the panel again.
        Assert.Equal((1, false), (ui.myFlowChart.blocks[0].executionCount, ui.restartPanelGo.activeSelf));
    }
}
