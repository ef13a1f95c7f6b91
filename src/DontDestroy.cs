using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    private DontDestroy instance;

    /// <summary>
    /// instance is a per-object field, so it is always null here and the else branch never runs;
    /// every copy persists across scene loads.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
             instance = this;
        }else if (instance != null)
        {
             Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
       
    }

    // Start is called before the first frame update
    private void Start()
    {
       
    }
}
