/*
 * IPlayerGhost tells objects that a player appeared or left. The camera keeps that player's
 * transform and, in LateUpdate, sits at its position plus Offset: (10, 5, 8) for a player at (10,
 * 0, 20). Once the player is gone, it stays put.
 */
using UnityEngine;

namespace BelvaLia.Controllers
{
    public interface IPlayerGhost
    {
        void SetPlayer(PlayerController player);
        void DeletePlayer(PlayerController player);
    }

    public class FollowTargetCamera : MonoBehaviour, IPlayerGhost
    {
        public Vector3 Offset = new Vector3(0, 5, -12);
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
                transform.position = target.position + Offset;
        }
    }
}
