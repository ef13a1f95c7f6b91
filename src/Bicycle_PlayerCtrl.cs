/*
 * Drives the player over a grid of junctions. Each frame it moves in currentDirection at speed; on
 * entering a Bicycle_Branch trigger it stops, snaps onto the junction and enables only the
 * direction buttons that junction allows. A press through MoveBtnClicked spends one step from the
 * shared Bicycle_DataUI, sets heading and speed, and disables all four buttons until the next
 * junction. At gate junctions, two flags turn up or down into Fungus dialogue messages instead of
 * moves. Further calls reopen the buttons, reset steps or reshape the gates, and the coin and step
 * counts are copied into the flowchart every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;
using Fungus;

public class Bicycle_PlayerCtrl : MonoBehaviour
{
    public float defaultSpeed = 0.5f;
    public int day;

    /// <summary>
    /// currentDirection is read by Update and Bicycle_Coin, while nextDirection is written only by
    /// ChangeDirect.
    /// </summary>
    public Bicycle.PlayerCurrentDirection currentDirection = Bicycle.PlayerCurrentDirection.left, nextDirection = Bicycle.PlayerCurrentDirection.left;
    public float speed;
    public GameObject theGate, outGate, innerGate;
    public Button btn_Up, btn_Down, btn_Left, btn_Right;
    /// <summary>
    /// False while standing on an instantRoad junction, where pressing up opens the guard dialogue
    /// instead of moving.
    /// </summary>
    public bool notBeforeXiaoQuGate = true;
    /// <summary>
    /// False while standing on an outGate junction, where pressing down opens the out-gate dialogue
    /// instead of moving.
    /// </summary>
    public bool notBeforeXiaoQuOutGate = true;
    public Fungus.Flowchart flowchart;
    /// <summary>
    /// Turns red while inside any trigger and green on leaving one, as a visible contact indicator.
    /// </summary>
    public Image testCollider;
    public Bicycle_DataUI uiCanvas;
    // Start is called before the first frame update
    void Start()
    {
        // Up and down start disabled, while left and right keep whatever the scene set.
        btn_Up.interactable = false;
        btn_Down.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Pushed every frame so flowchart blocks compare current values, for example currentCoins
        // 7 against targetCoins 10.
        flowchart.SetIntegerVariable("currentCoins", uiCanvas.currentCoins);
        flowchart.SetIntegerVariable("targetCoins", uiCanvas.targetConis);
        flowchart.SetIntegerVariable("stepsLeft", uiCanvas.stepsLeft);

        switch (currentDirection)
        {
            case Bicycle.PlayerCurrentDirection.up:
                // Movement is in world space: at speed 0.5 the player covers 0.5 units per second,
                // and speed 0 holds it still whatever the heading.
                transform.position += new Vector3(0, 1, 0) * Time.deltaTime * speed;
                break;

            case Bicycle.PlayerCurrentDirection.down:
                transform.position += new Vector3(0, -1, 0) * Time.deltaTime * speed;
                break;

            case Bicycle.PlayerCurrentDirection.left:
                transform.position += new Vector3(-1, 0, 0) * Time.deltaTime * speed; ;
                break;

            case Bicycle.PlayerCurrentDirection.right:
                transform.position += new Vector3(1, 0, 0) * Time.deltaTime * speed;
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Bicycle_Branch")
        {
            // Stopping and snapping to the junction's position keeps the player on the grid
            // however far the last frame overshot.
            speed = 0;
            transform.position = collider.transform.position;

            // An instantRoad junction always offers up, but it clears notBeforeXiaoQuGate, so
            // pressing up opens dialogue rather than moving.
            if (collider.GetComponent<Bicycle_Branches>().instantRoad)
            {
                notBeforeXiaoQuGate = false;
                btn_Up.interactable = true;

                Debug.Log("到达某小区门口！");
            }
            else
            {
                btn_Up.interactable = collider.GetComponent<Bicycle_Branches>().up;
            }

            // outGate does the same for down, independently of the up decision above.
            if (collider.GetComponent<Bicycle_Branches>().outGate)
            {
                notBeforeXiaoQuOutGate = false;
                btn_Down.interactable = true;

                Debug.Log("到达某小区后门！");
            }
            else
            {
                btn_Down.interactable = collider.GetComponent<Bicycle_Branches>().down;
            }


            
            btn_Left.interactable = collider.GetComponent<Bicycle_Branches>().left;
            btn_Right.interactable = collider.GetComponent<Bicycle_Branches>().right;
        }

        // Sets HasCard in the flowchart and hides the card, so it is picked up once.
        if(collider.tag == "Bicycle_XiaoQuCard")
        {
            flowchart.SetBooleanVariable("HasCard", true);
            collider.gameObject.SetActive(false);
        }

        // The school stops the player and returns early, so the zero-steps check below never runs
        // for it.
        if (collider.tag == "Bicycle_School")
        {
            speed = 0;
            transform.position = collider.transform.position;

            Debug.Log("到达学校门口！");

            Flowchart.BroadcastFungusMessage("school_Attached");
            return;
        }

        // Steps are checked only on reaching a branch, so running out still lets the final move
        // finish to the next branch.
        if (uiCanvas.stepsLeft == 0 && collider.tag == "Bicycle_Branch")
        {
            // Only exactly zero counts, and by this point the junction's buttons have already been
            // set above.
            speed = 0;
            Bicycle_TimesUp();
        }
    }


    private void OnTriggerStay2D(Collider2D collision)
    {
        testCollider.color = Color.red;
    }



    private void OnTriggerExit2D(Collider2D collision)
    {
        testCollider.color = Color.green;

        // Leaving a gate junction restores its flag, so the next up or down press elsewhere moves
        // normally.
        if (collision.tag == "Bicycle_Branch")
        {
            if (collision.GetComponent<Bicycle_Branches>().instantRoad)
            {
                notBeforeXiaoQuGate = true;

                Debug.Log("离开某小区门口！");
            }else if (collision.GetComponent<Bicycle_Branches>().outGate)
            {
                notBeforeXiaoQuOutGate = true;

                Debug.Log("离开某小区后门！");
            }
        }

    }

    /// <summary>
    /// Takes "up", "down", "left" or "right". Each real move costs one step (stepsLeft 3 becomes 2)
    /// and starts motion at defaultSpeed. A blocked up or down costs no step and only broadcasts a
    /// dialogue message.
    /// </summary>
    public void MoveBtnClicked(string direction)
    {
        switch (direction)
        {
            case "up":
                if (notBeforeXiaoQuGate)
                {
                    uiCanvas.stepsLeft -= 1;
                    currentDirection = Bicycle.PlayerCurrentDirection.up;
                    speed = defaultSpeed;
                }
                else
                {
                    Flowchart.BroadcastFungusMessage("dialogue_Guard");
                }
                break;

            case "down":
                if (notBeforeXiaoQuOutGate)
                {
                    uiCanvas.stepsLeft -= 1;
                    currentDirection = Bicycle.PlayerCurrentDirection.down;
                    speed = defaultSpeed;
                }
                else
                {
                    Flowchart.BroadcastFungusMessage("dialogue_OutGate");
                }
                break;
            case "left":
                uiCanvas.stepsLeft -= 1;
                currentDirection = Bicycle.PlayerCurrentDirection.left;
                speed = defaultSpeed;
                break;

            case "right":
                uiCanvas.stepsLeft -= 1;
                currentDirection = Bicycle.PlayerCurrentDirection.right;
                speed = defaultSpeed;
                break;

            default:
                Debug.LogError("directionBlockedDown");
                break;
        }

        // Runs after every call, even a blocked or unknown one, so input stays locked until the
        // next junction or RestDirectionsOptions.
        btn_Up.interactable = false;
        btn_Down.interactable = false;
        btn_Left.interactable = false;
        btn_Right.interactable = false;
    }

    /// <summary>
    /// 如果是小门，就发送一个Flow参数为true;大门发送fales;
    /// </summary>
    public void RestDirectionsOptions(bool frontDoor)
    {
        // True copies the four flags from theGate and false from outGate, which re-enables input
        // after MoveBtnClicked locked it without moving the player.
        if (frontDoor)
        {
            btn_Up.interactable = theGate.GetComponent<Bicycle_Branches>().up;
            btn_Down.interactable = theGate.GetComponent<Bicycle_Branches>().down;
            btn_Left.interactable = theGate.GetComponent<Bicycle_Branches>().left;
            btn_Right.interactable = theGate.GetComponent<Bicycle_Branches>().right;
        }
        else
        {
            btn_Up.interactable = outGate.GetComponent<Bicycle_Branches>().up;
            btn_Down.interactable = outGate.GetComponent<Bicycle_Branches>().down;
            btn_Left.interactable = outGate.GetComponent<Bicycle_Branches>().left;
            btn_Right.interactable = outGate.GetComponent<Bicycle_Branches>().right;
        }

    }

    void Bicycle_TimesUp()
    {
        Flowchart.BroadcastFungusMessage("TimesUp");
    }

    public void ResetStepsLeft()
    {
        // Restores the full step budget and clears collected coins, while coinsLeft is left as it
        // is.
        uiCanvas.stepsLeft = uiCanvas.totalSteps;
        uiCanvas.currentCoins = 0;
    }

    /// <summary>
    /// 通往小区门口的路是否仍然存在
    /// </summary>
    public void SetGateInstantRoad(bool instant)
    {
        // Writes the flag on theGate's junction and clears the block; innerGate is hidden whatever
        // the argument.
        theGate.GetComponent<Bicycle_Branches>().instantRoad = instant;
        notBeforeXiaoQuGate = true;
        innerGate.SetActive(false);
    }

    /// <summary>
    /// 大门旁边某个洞可见
    /// </summary>
    public void SetOutGateInvisible(bool instant)
    {
        // Setting outGate and down together makes the junction offer down and treat it as a gate,
        // and false removes both.
        outGate.GetComponent<Bicycle_Branches>().outGate = instant;
        outGate.GetComponent<Bicycle_Branches>().down = instant;
        notBeforeXiaoQuOutGate = true;
    }

    /// <summary>
    /// Writes the quarter turn of currentDirection into nextDirection without changing the heading:
    /// clockwise goes up, right, down, left, back to up, and counter-clockwise runs the reverse.
    /// </summary>
    public void ChangeDirect(bool clockwise)
    {
        if (clockwise)
        {
            switch (currentDirection)
            {
                case Bicycle.PlayerCurrentDirection.up:
                    nextDirection = Bicycle.PlayerCurrentDirection.right;
                    break;

                case Bicycle.PlayerCurrentDirection.down:
                    nextDirection = Bicycle.PlayerCurrentDirection.left;
                    break;
                case Bicycle.PlayerCurrentDirection.left:
                    nextDirection = Bicycle.PlayerCurrentDirection.up;
                    break;

                case Bicycle.PlayerCurrentDirection.right:
                    nextDirection = Bicycle.PlayerCurrentDirection.down;
                    break;
            }
        }
        else
        {
            switch (currentDirection)
            {
                case Bicycle.PlayerCurrentDirection.up:
                    nextDirection = Bicycle.PlayerCurrentDirection.left;
                    break;

                case Bicycle.PlayerCurrentDirection.down:
                    nextDirection = Bicycle.PlayerCurrentDirection.right;
                    break;
                case Bicycle.PlayerCurrentDirection.left:
                    nextDirection = Bicycle.PlayerCurrentDirection.down;
                    break;

                case Bicycle.PlayerCurrentDirection.right:
                    nextDirection = Bicycle.PlayerCurrentDirection.up;
                    break;
            }
        }

    }
}
