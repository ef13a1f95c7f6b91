/*
 * Card data kept as an asset, created from the CK/Card entry of the create menu.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "NewCard", menuName = "CK/Card")]
public class CK_Card : ScriptableObject
{
    public int index;
    public Sprite image;
    public String info;
    public int count;
}
