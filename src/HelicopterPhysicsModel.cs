/*
 * Each call moves the throttle EngineValue toward 1 or 0 for held EngineUp or EngineDown and lets
 * EngineForce follow it at SpoolRate. It then turns lift minus gravity into UpDrag and integrates
 * the damped vertical speed HeigthUp into Target's height, keeping the results in public fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BelvaLia.PhysicsModel
{
    // Flies up and down only; the ground is the plane y = 0.
    public class HelicopterPhysicsModel : BasePhysicsModel
    {
        public float EngineRate = 1, SpoolRate = 0.5f, Lift = 20, Gravity = 9.81f, Damping = 1;
        public float EngineValue, EngineForce, UpDrag, HeigthUp, DistanceToGround;
        public Vector3 PointToGround;

        public override void ApplyPhysicActions(List<ActionCode> actionCodes)
        {
            float step = Time.deltaTime;
            if (actionCodes.Contains(ActionCode.EngineUp))
                EngineValue = Mathf.MoveTowards(EngineValue, 1, EngineRate * step);
            if (actionCodes.Contains(ActionCode.EngineDown))
                EngineValue = Mathf.MoveTowards(EngineValue, 0, EngineRate * step);
            EngineForce = Mathf.MoveTowards(EngineForce, EngineValue, SpoolRate * step);
            UpDrag = EngineForce * Lift - Gravity;
            // HeigthUp settles at UpDrag / Damping: with EngineForce 1 that is 20 × 1 − 9.81 =
            // 10.19 units a second upward.
            HeigthUp += (UpDrag - HeigthUp * Damping) * step;

            var position = Target.position;
            position.y += HeigthUp * step;
            // Zeroing the speed on landing keeps a helicopter resting with the engine off from
            // building up downward speed.
            if (position.y <= 0)
            {
                position.y = 0;
                HeigthUp = 0;
            }
            Target.position = position;
            DistanceToGround = position.y;
            PointToGround = new Vector3(position.x, 0, position.z);
        }
    }
}
