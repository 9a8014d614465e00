/*
 * Awake runs Initialize, which falls back to the first BasePhysicsModel on the same object. Each
 * Update passes the current action codes through OnKeyPressed to that model, and all three steps
 * are virtual so a subclass can replace them.
 */
using System.Collections.Generic;
using BelvaLia.InputModel;
using BelvaLia.PhysicsModel;
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class PlayerController : AdventureBehaviour
    {
        public BasePhysicsModel PhysicsModel;
        [HideInInspector]
        public InputController InputController;

        void Awake()
        {
            Initialize();
        }

        void Update()
        {
            Processing();
        }

        protected virtual void Initialize()
        {
            if (!PhysicsModel)
                PhysicsModel = GetComponent<BasePhysicsModel>();
        }

        protected virtual void Processing()
        {
            // Without an InputController an empty list is passed, so the model still runs each
            // frame; the engine spools down and gravity acts.
            OnKeyPressed(InputController ? InputController.ActionCodes : new List<ActionCode>());
        }

        protected virtual void OnKeyPressed(List<ActionCode> actionCodes)
        {
            PhysicsModel.ApplyPhysicActions(actionCodes);
        }
    }
}
