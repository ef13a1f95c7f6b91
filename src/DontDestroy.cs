using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    private static DontDestroy instance;

    /// <summary>
    /// The first copy persists across scene loads; any later copy destroys its own GameObject.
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
