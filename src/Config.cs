/*
 * Holds shared string keys, three of them read elsewhere as PlayerPrefs completion flags, and
 * keeps one Config object alive across scene loads.
 */
using UnityEngine;

public class Config : MonoBehaviour
{
    static Config instance;

    public const string SEE_U_NEXT_WEEK = "global/fadeWhite";

    public const string CK_IS_GET_ALL_CARD = "CK_GetAllCard";
    public const string CK_IS_ENTER_CHOU_KA = "CK_enterChouka";

    public const string HAS_FINISH_CK = "CK_hasFinished";
    public const string HAS_FINISH_DXC = "DXC_hasFinished";
    public const string HAS_FINISH_BICYCLE = "hasFinishBasical";

    void Awake()
    {
        // The first Config to wake becomes the kept instance, and any later copy destroys its own
        // GameObject.
        if (instance == null)
        {
            instance = this;
        }

        else if (instance != null)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }
}
