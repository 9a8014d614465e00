/*
 * In LateUpdate, follows the player given by SetPlayer across the ground, copying x and z but
 * keeping its own height, and stops once DeletePlayer clears it.
 */
using UnityEngine;

namespace BelvaLia.Controllers.Radar
{
    public class RadarSystem : MonoBehaviour, IPlayerGhost
    {
        Transform target;

        public void SetPlayer(PlayerController player)
        {
            target = player.transform;
        }

        public void DeletePlayer(PlayerController player)
        {
            target = null;
        }

        void LateUpdate()
        {
            if (target)
                transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
        }
    }
}
