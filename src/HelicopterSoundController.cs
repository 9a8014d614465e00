/*
 * Sets the volume of the AudioSource on the same object to the engine value, and pitch linearly
 * from MinPitch at 0 to MaxPitch at 1.
 */
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class HelicopterSoundController : MonoBehaviour
    {
        public float MinPitch = 0.5f, MaxPitch = 1.5f;

        public void ProgressAudio(float engineValue)
        {
            var audio = GetComponent<AudioSource>();
            audio.volume = engineValue;
            audio.pitch = MinPitch + (MaxPitch - MinPitch) * engineValue;
        }
    }
}
