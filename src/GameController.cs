/*
 * Spawns the player and connects it to the scene's camera, radar and UI. Awake fills any
 * unassigned scene references by searching the scene, then schedules a spawn half a second later.
 * The spawned PlayerController is handed to each subsystem. When the player raises its destroy
 * action, the same subsystems are told to drop it. Other code reaches this instance through the
 * static runtime field and can listen through OnAddPlayer and OnDestroyPlayer.
 */
using System;
using BelvaLia.InputModel;
using UnityEngine;

namespace BelvaLia.Controllers
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set in Initialize, so the last GameController to wake is the one kept;
        /// UIGameController.RestartGame spawns through it.
        /// </summary>
        public static GameController runtime;
        public Transform PlayerPrefab;
        public Transform PlayerInstancePosition;
         PlayerController playerController;
        public Action<PlayerController> OnAddPlayer;
        public Action<PlayerController> OnDestroyPlayer;

        [Header("Controllers")]
        public UIGameController UiGameController;
        public InputController InputController;
        public FollowTargetCamera FollowTargetCamera;
        public Radar.RadarSystem RadarSystem;

        private void Awake()
        {
            Initialize();
        }

        void Initialize()
        {
            runtime = this;
            // Only empty inspector slots are searched for, so explicit assignments take priority;
            // a search that finds nothing leaves the field null.
            if (!UiGameController)
            {
                UiGameController = FindObjectOfType<UIGameController>();
            }
            if (!InputController)
            {
                 InputController = FindObjectOfType<InputController>();
            }
            
            if (!FollowTargetCamera)
            {
                 FollowTargetCamera = FindObjectOfType<FollowTargetCamera>();
            }

            if (!RadarSystem)
            {
                RadarSystem = FindObjectOfType<Radar.RadarSystem>();
            }

            // Without an assigned spawn point the player appears at this object's own position and
            // rotation.
            if (!PlayerInstancePosition)
            {
                PlayerInstancePosition = this.transform;
            }

            // Invoke looks the method up by its string name, so renaming wait without changing
            // this string stops the first spawn.
            Invoke("wait",0.5f);
        }

        public void CreateNewPlayer()
        {
            Transform newPlayer = Instantiate<Transform>(PlayerPrefab);
            newPlayer.position = PlayerInstancePosition.position;
            newPlayer.rotation = PlayerInstancePosition.rotation;
            // A prefab without a PlayerController on its root yields null here, and SetPlayer then
            // returns without wiring anything.
            SetPlayer(newPlayer.GetComponent<PlayerController>());
        }

        void SetPlayer(PlayerController player)
        {
            if(player==null)
                return;

            playerController = player;
            // Subscribing here lets DestroyPlayer undo the wiring once this player is destroyed.
            playerController.OnDestroyAction += DestroyPlayer;
            playerController.InputController = InputController;
            
            FollowTargetCamera.SetPlayer( playerController );

            if (RadarSystem)
            {
                RadarSystem.SetPlayer(playerController);
            }

            if (UiGameController)
            {
                UiGameController.SetPlayer(playerController);
            }
            
            if (OnAddPlayer != null)
            {
                OnAddPlayer(playerController);
            }
        }

        /// <summary>
        /// Unsubscribes from the given player but notifies the subsystems and listeners with the
        /// stored playerController field, which holds the player last passed to SetPlayer.
        /// </summary>
        void DestroyPlayer(AdventureBehaviour player)
        {
            player.OnDestroyAction -= DestroyPlayer;
            FollowTargetCamera.DeletePlayer( playerController );
            if (RadarSystem)
            {
                RadarSystem.DeletePlayer(playerController);
            }

            if (UiGameController)
            {
                UiGameController.DeletePlayer(playerController);
            }

            if (OnDestroyPlayer != null)
            {
                OnDestroyPlayer(playerController);
            }
        }

        public void wait()
        {
            CreateNewPlayer();
        }
    }
}
