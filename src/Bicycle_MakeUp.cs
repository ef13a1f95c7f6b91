/*
 * Lets the player dress a bicycle part by part. Start shows the first head, body and wheel
 * sprites, and each press routed through BicycleOptionsBtnClicked steps one part on to its next
 * sprite, wrapping back to the first. SaveTheBicycle stores the three chosen indices in
 * PlayerPrefs, and BackToDialogue broadcasts the Fungus message "bought".
 */
using UnityEngine;
using Fungus;

public class Bicycle_MakeUp : MonoBehaviour
{
    public Sprite[] head;
    public Sprite[] body;
    public Sprite[] wheels;
    public GameObject targetHead, targetBody, targetWheelsL, targetWheelsR;
    public int headIndex;
    public int bodyIndex;
    public int wheelsIndex;

    // Start is called before the first frame update
    void Start()
    {
        targetHead.GetComponent<SpriteRenderer>().sprite = head[0];
        targetBody.GetComponent<SpriteRenderer>().sprite = body[0];
        targetWheelsL.GetComponent<SpriteRenderer>().sprite = wheels[0];
        targetWheelsR.GetComponent<SpriteRenderer>().sprite = wheels[0];
    }
    public void BicycleOptionsBtnClicked(string option)
    {
        switch (option)
        {
            case "head":
                // With three heads, index 2 becomes 3, which equals Length, so it wraps to 0.
                headIndex += 1;
                if (headIndex >= head.Length)
                {
                    headIndex = 0;
                }
                targetHead.GetComponent<SpriteRenderer>().sprite = head[headIndex];
                
                break;

            case "body":
                bodyIndex += 1;
                if (bodyIndex >= body.Length)
                {
                    bodyIndex = 0;
                }
                targetBody.GetComponent<SpriteRenderer>().sprite = body[bodyIndex];
 
                break;

            case "wheel":
                wheelsIndex += 1;
                if (wheelsIndex >= wheels.Length)
                {
                    wheelsIndex = 0;
                }
                // Both wheels share one index, so they always match.
                targetWheelsL.GetComponent<SpriteRenderer>().sprite = wheels[wheelsIndex];
                targetWheelsR.GetComponent<SpriteRenderer>().sprite = wheels[wheelsIndex];
                break;

            default:
                // An unknown option logs an error and changes no sprite.
                Debug.LogError("出错了！");
                break;
        }
    }

    public void SaveTheBicycle()
    {
        // Stored as integers under fixed keys, so whatever rebuilds the bicycle must read the same
        // keys.
        PlayerPrefs.SetInt("Bicycle_Head", headIndex);
        PlayerPrefs.SetInt("Bicycle_Body", bodyIndex);
        PlayerPrefs.SetInt("Bicycle_Wheels", wheelsIndex);
    }

    public void BackToDialogue()
    {
        Flowchart.BroadcastFungusMessage("bought");
    }
}
