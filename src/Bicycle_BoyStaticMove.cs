/*
 * Moves an object to the right in local space every frame. Any speed above selectedSpeed decays
 * back toward it, and SetBoyAnim swaps both the animator controller and the mask between two
 * looks.
 */
using UnityEngine;

public class Bicycle_BoyStaticMove : MonoBehaviour
{
    public float selectedSpeed;
    public float speed = 0.7f;
    public Animator animator;
    public RuntimeAnimatorController boyAnim;
    public RuntimeAnimatorController manAnim;
    public GameObject mask;

    // Update is called once per frame
    void Update()
    {
        if (speed > selectedSpeed)
        {
            // Extra speed drops by one unit per second, so the 0.7 that Accelary adds is gone in
            // about 0.7 seconds.
            speed -= Time.deltaTime;
        }

        transform.localPosition += Vector3.right * speed * Time.deltaTime;
    }

    public void Accelary()
    {
        speed += .7f;
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
        // The base becomes 1, so SetSpeed(3) decays to about 1 within two seconds, while a value
        // below 1 is kept unchanged.
        selectedSpeed = 1;
    }

    public void SetBoyAnim(bool isBoy)
    {
        if (isBoy)
        {
            animator.runtimeAnimatorController = boyAnim;
            mask.SetActive(true);
        }
        else
        {
            animator.runtimeAnimatorController = manAnim;
            mask.SetActive(false);
        }
    }
}
