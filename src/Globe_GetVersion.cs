/*
 * Shows the application's version in this object's Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Globe_GetVersion : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = string.Format("当前版本：{0}", Application.version);
    }
}
