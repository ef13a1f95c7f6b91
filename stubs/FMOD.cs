// Stand-in for FMOD for Unity's event emitter: not FMOD, and it plays no sound. It keeps each
// parameter's value under its name, where a run can read it.
using System.Collections.Generic;
using UnityEngine;

namespace FMODUnity
{
    public class StudioEventEmitter : MonoBehaviour
    {
        public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetParameter(string name, float value) => parameters[name] = value;
    }
}
