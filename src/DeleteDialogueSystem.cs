using UnityEngine;

/// <summary>
/// Only the first active object found with each tag is removed; others sharing that tag stay.
/// </summary>
public class DeleteDialogueSystem : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {                
        GameObject DialogueSystem = GameObject.FindWithTag("DialogueSystem");
        if(DialogueSystem!=null){
            Destroy(DialogueSystem);
        }
        GameObject DXCCutScene = GameObject.FindWithTag("DXC_CutScene");
        if(DXCCutScene!=null){
            Destroy(DXCCutScene);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
