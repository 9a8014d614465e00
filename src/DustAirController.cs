/*
 * Moves the dust to a ground point and shows it only while the last engine value given is above
 * zero and the ground is nearer than MaxDistance, so exactly 10 hides it.
 */
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class DustAirController : MonoBehaviour
    {
        public float MaxDistance = 10;
        float engineValue;

        public void ProgressEngineValue(float value)
        {
            engineValue = value;
        }

        public void VisualizeDustGround(float distance, Vector3 point)
        {
            transform.position = point;
            gameObject.SetActive(engineValue > 0 && distance < MaxDistance);
        }
    }
}
