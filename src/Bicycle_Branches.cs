/*
 * Junction data: which directions are open and whether it is a gate, read by the player on
 * arrival.
 */
using UnityEngine;

public class Bicycle_Branches : MonoBehaviour
{

    public bool up, down, left, right, instantRoad, outGate;

    public Bicycle_PlayerCtrl playerCtrl;

}
