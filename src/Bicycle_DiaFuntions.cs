/*
 * Forwards an event name to one PlayMaker FSM so that other systems can trigger it.
 */
using UnityEngine;
using Fungus;
using HutongGames.PlayMaker;

public class Bicycle_DiaFuntions : MonoBehaviour
{
    public PlayMakerFSM fsm;

    public void BrodcastPMEvent(string name)
    {
        fsm.SendEvent(name);
    }

}
