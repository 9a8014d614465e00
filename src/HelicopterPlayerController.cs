/*
 * Drives a helicopter's visual and audio feedback from its physics model and forwards input to its
 * weapons. Each processing step runs the base logic first. It then maps the model's engine force
 * and engine value onto the rotors, exhaust, sound and ground dust. Each of these parts is
 * optional and is skipped when unassigned.
 */
using System.Collections.Generic;
using BelvaLia.PhysicsModel;
using BelvaLia.Weapons;
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class HelicopterPlayerController : PlayerController
    {
        
        public DustAirController DustAirController;
        public ExhaustController ExhaustController;
        public HelicopterSoundController HelicopterSound;
        public RotorController MainRotorController;
        public RotorController SubRotorController;
        public WeaponController WeaponController;

        protected override void Processing()
        {
            base.Processing();
            Visualize();
        }

        private void Visualize()
        {
            // The cast throws if the inherited PhysicsModel is not a HelicopterPhysicsModel.
            HelicopterPhysicsModel model = (HelicopterPhysicsModel) this.PhysicsModel;
            if (MainRotorController != null)
            {
                // The main rotor gets twice the tail rotor's factor: an EngineForce of 0.5 gives
                // rotor speeds of 20 and 10.
                MainRotorController.RotarSpeed = model.EngineForce * 40;
            }

            if (SubRotorController != null)
            {
                SubRotorController.RotarSpeed = model.EngineForce * 20;
            }

            //exhaust control
            if (ExhaustController != null)
            {
                ExhaustController.VisualizeExhaustAir( model.EngineValue );
            }
            
            //sound control
            if (HelicopterSound != null)
            {
                HelicopterSound.ProgressAudio( model.EngineValue );
            }

            //dust control
            if (DustAirController != null)
            {
                DustAirController.ProgressEngineValue(model.EngineValue);
                // Dust depends both on the engine value and on the model's distance and contact
                // point below the aircraft.
                DustAirController.VisualizeDustGround(model.DistanceToGround, model.PointToGround);
            }
            
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The physics model is initialized with this object's transform only after the base
            // initialization has run.
            this.PhysicsModel.InitializeModel( this.transform );
        }

        protected override void OnKeyPressed(List<ActionCode> actionCodes)
        {
            // The base handling runs first; the same action codes then go to the weapon controller
            // when one is assigned.
            base.OnKeyPressed(actionCodes);
            if (WeaponController)
            {
                WeaponController.ApplyPhysicActions(actionCodes);
            }
        }
    }
}
