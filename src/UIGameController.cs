/*
 * Shows the active player's flight data, weapon, ammo, reload state, health and missile alarms on
 * the HUD. GameController calls SetPlayer on spawn, which finds the player's weapon, alarm, damage
 * and physics components among its children and subscribes to their events. DeletePlayer hides the
 * HUD and removes those subscriptions. Between the two, Update polls the physics model and current
 * weapon every frame, while the event handlers refresh the icon, ammo, health and alarms.
 * RestartGame spawns a new player through GameController's static instance.
 */
using BelvaLia.PhysicsModel;
using BelvaLia.Weapons;
using BelvaLia.Weapons.Alarm;
using UnityEngine;
using UnityEngine.UI;

namespace BelvaLia.Controllers
{
    public  class UIGameController : MonoBehaviour,IPlayerGhost
    {
        public GameObject PlayerUI;
        [Header("FlightView")]
        public Text UpDragView;
        public Text HeigthUpView;
        public Text HeigthView;
        public Text EngineForceView;
        [HideInInspector]
        public HelicopterPhysicsModel HelicopterPhysicsModel;
        [HideInInspector]
        public WeaponController WeaponController;

        [Header("WeaponView")] 
        public Image WeaponIcon;
        public Text BulletCount;
        public Image ReloadProcess;
        public Sprite[] WeaponIcons;
        
        [HideInInspector]
        public WeaponAlarm WeaponAlarm;

        [Header("WeaponAlarm")] 
        public GameObject EnemyRadarAlarm;
        public GameObject RocketAlarm;
        
        [HideInInspector]
        public PlayerDamageManager PlayerDamageManager;

        [Header("HealthPanel")] 
        public Text HpValueText;
        public Image HpIcon;
        
        public static UIGameController runtime;
        
        
        private void Awake()
        {
            // Set in Awake so other code can reach the HUD through the static field.
            runtime = this;
        }

        /// <summary>
        /// Each component that is not found only logs a warning and skips its part, so the HUD
        /// still works for players that have only some of them.
        /// </summary>
        public void SetPlayer(PlayerController player)
        {
            PlayerUI.SetActive(true);
            
            WeaponController = player.GetComponentInChildren<WeaponController>();
            WeaponAlarm= player.GetComponentInChildren<WeaponAlarm>();
            PlayerDamageManager= player.GetComponentInChildren<PlayerDamageManager>();
            HelicopterPhysicsModel = player.GetComponentInChildren<HelicopterPhysicsModel>();

            if (!WeaponController)
            {
                Debug.LogWarning("UIGameController:  WeaponController not found");
            }
            else
            {
                WeaponController.OnChangeCurrentWeapon += OnChangeCurrentWeapon;
            }
            
            if (!PlayerDamageManager)
            {
                Debug.LogWarning("UIGameController:  PlayerDamageManager not found");
            }
            else
            {
                PlayerDamageManager.OnHPChanged += PlayerHPChanged;
                HpValueText.text = PlayerDamageManager.HP.ToString();
                // Health starts full; later values arrive as a fraction through PlayerHPChanged.
                HpIcon.fillAmount = 1;
            }
            
            if (!WeaponAlarm)
            {
                Debug.LogWarning("UIGameController: WeaponAlarm not found");
                // Returning here also leaves both alarm objects in whatever state they already
                // had.
                return;
            }
            WeaponAlarm.OnRadarAlarm += SetRadarAlarm;
            WeaponAlarm.OnRocketAlarm += SetRocketAlarm;
            // Both alarms start hidden for the new player until the alarm events switch them on.
            RocketAlarm.SetActive(false);
            EnemyRadarAlarm.SetActive(false);
        }

        void PlayerHPChanged(float percent)
        {
            if(PlayerDamageManager==null)
                return;
            HpValueText.text = PlayerDamageManager.HP.ToString();
            // The percent is used as a 0 to 1 fill, so 0.4 fills 40% of the icon, while the text
            // shows the absolute HP.
            HpIcon.fillAmount = percent;
        }

        public void DeletePlayer(PlayerController player)
        {
            if (PlayerUI)
            {
                PlayerUI.SetActive(false);
            }
            
            if (RocketAlarm)
            {
                RocketAlarm.SetActive(false);
            }
            
            if (EnemyRadarAlarm)
            {
                EnemyRadarAlarm.SetActive(false);
            }
            
            if (PlayerDamageManager)
            {
                PlayerDamageManager.OnHPChanged -= PlayerHPChanged;
            }

            if (WeaponController)
            {
                WeaponController.OnChangeCurrentWeapon -= OnChangeCurrentWeapon;
            }
            
            // The component references are kept after unsubscribing; the next SetPlayer overwrites
            // them.
            if (!WeaponAlarm)
                return;
            
            WeaponAlarm.OnRadarAlarm -= SetRadarAlarm;
            WeaponAlarm.OnRocketAlarm -= SetRocketAlarm;
        }

        // Use this for initialization
        void Start()
        {
             // The info panel consists only of the engine-force text, which starts hidden.
             ShowInfoPanel(false);
        }

        void SetRocketAlarm(bool isActivate)
        {
            RocketAlarm.SetActive(isActivate);
        }

        void SetRadarAlarm(bool isActivate)
        {
            EnemyRadarAlarm.SetActive( isActivate );
            
        }

        private void OnChangeCurrentWeapon()
        {
            // Runs only when the weapon controller raises its change event, so the icon and ammo
            // text stay unset until the first change.
            var weapon = WeaponController.GetCurrentWeapon();
            // Standard reads index 5, so WeaponIcons needs six sprites; a weapon type not listed
            // here keeps the previous icon.
            switch (weapon.WeaponType)
            {
                case WeaponType.Standard:
                    WeaponIcon.sprite = WeaponIcons[5];
                    break;
                case WeaponType.WeaponMinigun:
                    WeaponIcon.sprite = WeaponIcons[0];
                    break;
                case WeaponType.WeaponMortar:
                    WeaponIcon.sprite = WeaponIcons[2];
                    break;
                case WeaponType.WeaponMiniRocket:
                    WeaponIcon.sprite = WeaponIcons[1];
                    break;
                case WeaponType.WeaponRocket:
                    WeaponIcon.sprite = WeaponIcons[3];
                    break;
                case WeaponType.WeaponBomb:
                    WeaponIcon.sprite = WeaponIcons[4];
                    break;
            }
            // Shows current over maximum ammo, for example 12/30.
            BulletCount.text = string.Format("{0}/{1}", weapon.Ammo, weapon.AmmoMax);
        }

        public void SwitchUpWeapon()
        {
            WeaponController.SwitchWeaponUp();
        }

        // Update is called once per frame
        void Update()
        {
            if (HelicopterPhysicsModel)
            {
                // The 0.00 format rounds to two decimals, so 3.14159 shows as 3.14.
                UpDragView.text = HelicopterPhysicsModel.UpDrag.ToString("0.00");
                HeigthUpView.text = HelicopterPhysicsModel.HeigthUp.ToString("0.00");
                HeigthView.text = HelicopterPhysicsModel.DistanceToGround.ToString("0.00");
                EngineForceView.text = HelicopterPhysicsModel.EngineForce.ToString("0.00");
            }

            if (WeaponController == null)
            {
                return;
            }

            // The fill is the inverse of ReloadingProcess: a value of 0.25 gives a fill of 0.75.
            ReloadProcess.fillAmount = 1 - WeaponController.GetCurrentWeapon().ReloadingProcess;
        }

        //KPI Panel
        void ShowInfoPanel(bool isShow)
        {
            EngineForceView.gameObject.SetActive(isShow);
        }

        public void ShowInfo()
        {
            ShowInfoPanel(true);
        }

        public void HideInfo()
        {
            ShowInfoPanel(false);
        }

        public void RestartGame()
        {
            // Relies on GameController.runtime having been set in its Awake; each call spawns
            // another player at the spawn point.
            GameController.runtime.CreateNewPlayer();
        }
    }
}
