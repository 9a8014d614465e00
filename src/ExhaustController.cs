/*
 * Shows the exhaust only while the engine value given is above zero.
 */
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class ExhaustController : MonoBehaviour
    {
        public void VisualizeExhaustAir(float engineValue)
        {
            gameObject.SetActive(engineValue > 0);
        }
    }
}
