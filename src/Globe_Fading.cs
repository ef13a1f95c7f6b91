/*
 * Polls a PlayerPrefs flag every frame, and when it is 1 sends the enter-scene event once,
 * resetting the flag to 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class Globe_Fading : MonoBehaviour
{
    public PlayMakerFSM fsm;

    private void Update()
    {
        if (PlayerPrefs.GetInt("_Globe_FadingBlack") == 1)
        {
            fsm.SendEvent("global/enterScene");
            PlayerPrefs.SetInt("_Globe_FadingBlack", 0);
        }
    }
}
