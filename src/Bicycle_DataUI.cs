/*
 * Holds the coin and step counters shared by the coins and the player controller, and mirrors them
 * every frame into the labels, the step slider and a PlayMaker shake flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bicycle_DataUI : MonoBehaviour
{
    public int coinsLeft = 40;
    public int currentCoins;
    public int totalCoins = 40;
    public int stepsLeft = 10;
    public int totalSteps = 20;
    public int targetConis = 10;
    public Text currentCoinsText, coinsLeftText, stepsLeftText;
    public Slider slider;
    public PlayMakerFSM shakeCtlFsm;

    // Start is called before the first frame update
    void Start()
    {
        // Both the step budget and the slider maximum come from totalSteps, so the slider starts
        // full.
        stepsLeft = totalSteps;
        slider.maxValue = totalSteps;
    }

    // Update is called once per frame
    void Update()
    {
        currentCoinsText.text = string.Format("{0}/{1}", currentCoins.ToString(), targetConis.ToString());
        stepsLeftText.text = string.Format("剩余{0}步", stepsLeft);
        slider.value = stepsLeft;

        // Fewer than five steps turns shaking on: 5 leaves it off, and 4 turns it on.
        if (stepsLeft >= 5)
        {
            shakeCtlFsm.FsmVariables.GetFsmBool("isShake").Value = false;
        }else if(stepsLeft < 5)
        {
            shakeCtlFsm.FsmVariables.GetFsmBool("isShake").Value = true;
        }
    }

    /// <summary>
    /// Adds count to the total rather than replacing it.
    /// </summary>
    public void SetCurrentCoins(int count)
    {
        currentCoins += count;
    }
}
