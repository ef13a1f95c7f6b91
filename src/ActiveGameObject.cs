/*
 * Fungus command that activates targetGo and continues the block at once, showing an empty summary
 * in the editor.
 */
using UnityEngine;
using Fungus;

[CommandInfo("GameObject", "active gameObject", "active a gameObject")]
public class ActiveGameObject : Command
{
    public GameObject targetGo;

    public override void OnEnter()
    {
        targetGo.SetActive(true);
        Continue();
    }

    public override string GetSummary()
    {
        return "";
    }
}
