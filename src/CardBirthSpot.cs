/*
 * At start, places birthSpot on upMachineUI's position and gives cardComeOutSpot the same x,
 * keeping cardComeOutSpot's own y and z.
 */
using UnityEngine;

public class CardBirthSpot : MonoBehaviour
{
    public GameObject upMachineUI;
    public GameObject cardComeOutUI;

    public GameObject birthSpot;
    public GameObject cardComeOutSpot;
    // Start is called before the first frame update
    void Start()
    {
        birthSpot.transform.position = upMachineUI.transform.position;
        cardComeOutSpot.transform.position = new Vector3(birthSpot.transform.position.x, cardComeOutSpot.transform.position.y, cardComeOutSpot.transform.position.z);
    }
}
