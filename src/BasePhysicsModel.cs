/*
 * Lists the actions input can request, in the order input indexes its keys, and the base of
 * physics models, which move the transform given to InitializeModel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BelvaLia.PhysicsModel
{
    public enum ActionCode { EngineUp, EngineDown, Fire }

    public abstract class BasePhysicsModel : MonoBehaviour
    {
        protected Transform Target;

        public void InitializeModel(Transform target)
        {
            Target = target;
        }

        public abstract void ApplyPhysicActions(List<ActionCode> actionCodes);
    }
}
