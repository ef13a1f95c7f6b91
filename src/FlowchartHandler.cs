/*
 * Bridges calls into Fungus and PlayerPrefs: one sends the run message to the linked flowchart,
 * and the other records a card machine state.
 */
using UnityEngine;
using Fungus;

public class FlowchartHandler : MonoBehaviour
{
    public Flowchart flowchart;

    public enum CardMachineStates
    {
        idle,
        start,
        again,
        cum
    }

    public void SendRunToFlowChart()
    {
        // Sends to this flowchart only, unlike the static broadcasts used elsewhere.
        flowchart.SendFungusMessage("run");
    }

    public void SetCardMachineState(CardMachineStates state)
    {
        // Each state is stored as a float equal to its enum position, idle 0 through cum 3, so any
        // reader must use GetFloat with the same key.
        switch (state)
        {
            case CardMachineStates.idle:
                PlayerPrefs.SetFloat("cardMachineEmo", 0);
                break;

            case CardMachineStates.start:
                PlayerPrefs.SetFloat("cardMachineEmo", 1);
                break;

            case CardMachineStates.again:
                PlayerPrefs.SetFloat("cardMachineEmo", 2);
                break;

            case CardMachineStates.cum:
                PlayerPrefs.SetFloat("cardMachineEmo", 3);
                break;
        }
    }
}
