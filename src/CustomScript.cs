/*
 * Sample members: one logs a line, and the coroutine, started with StartCoroutine, logs, waits
 * timeToWait seconds (default 5) and logs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomScript : MonoBehaviour
{
    public string myString = "";
    public float timeToWait = 5.0f;
    
    public void MyFunction()
    {
        Debug.Log("Called my function");
    }

    public IEnumerator MyCoroutine()
    {
        Debug.Log("Called my coroutine");
        yield return new WaitForSeconds(timeToWait);
        Debug.Log("Coroutine finished");
    }
}
