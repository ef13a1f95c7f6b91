using UnityEngine;

public class EnumCategory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

namespace Bicycle
{
    /// <summary>
    /// The player's heading on the map, read by Bicycle_PlayerCtrl and Bicycle_Coin.
    /// </summary>
    public enum PlayerCurrentDirection
    {
        up,
        down,
        left,
        right
    }
}
