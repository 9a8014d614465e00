/*
 * Spins about Axis at RotarSpeed turns a second: 30 at 1/60 s is 180 degrees a frame.
 */
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class RotorController : MonoBehaviour
    {
        public float RotarSpeed;
        public Vector3 Axis = new Vector3(0, 1, 0);

        void Update()
        {
            transform.Rotate(Axis * (RotarSpeed * 360 * Time.deltaTime));
        }
    }
}
