using UnityEngine;
using FMODUnity;

public class FmodCtrl : MonoBehaviour
{
    private StudioEventEmitter emitter;

    // Start is called before the first frame update
    void Start()
    {
        // The emitter must be on this same GameObject, or Update fails every frame.
        emitter = gameObject.GetComponent<StudioEventEmitter>();
    }

    // Update is called once per frame
    void Update()
    {
        // parameter name must match that of the event
        emitter.SetParameter("BicycleEmo", PlayerPrefs.GetFloat("_BicycleEmo"));
        // A saved key that does not exist reads as 0.
        emitter.SetParameter("dxcEmo", PlayerPrefs.GetFloat("dxcEmo"));
        emitter.SetParameter("fmod_Global", PlayerPrefs.GetFloat("fmod_Global"));
        emitter.SetParameter("ckEmo", PlayerPrefs.GetFloat("ckEmo"));
        emitter.SetParameter("cardMachineEmo", PlayerPrefs.GetFloat("cardMachineEmo"));
    }

    /// <summary>
    /// Update overwrites any of its five parameters on the next frame.
    /// </summary>
    public void Bicycle_ShutdownPara(string parameter ,float value){
        emitter.SetParameter(parameter, value);
    }
}
