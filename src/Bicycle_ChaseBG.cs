using UnityEngine;

public class Bicycle_ChaseBG : MonoBehaviour
{

    public float speed = 3f;

    // Update is called once per frame
    void Update()
    {
        // Time-based scroll that wraps every 1080 units, e.g. at speed 3 it wraps every 360
        // seconds.
        float newPosition = Mathf.Repeat(speed * Time.time, 1080);

        transform.localPosition = Vector3.right * newPosition; //如果是世界坐标系统,要修改localPosition到position

    }
}
