/*
 * Collects the Weapon components in component order at Awake and fires the current one: each call
 * with Fire held spends one round, and an empty weapon ignores Fire. The round that empties it
 * sets ReloadingProcess to 1, and Update counts every weapon's reload down, current or not,
 * refilling Ammo at 0. Start and each change call OnChangeCurrentWeapon so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using BelvaLia.PhysicsModel;
using UnityEngine;

namespace BelvaLia.Weapons
{
    public class WeaponController : MonoBehaviour
    {
        public Weapon[] Weapons;
        public Action OnChangeCurrentWeapon;
        int currentWeapon;

        void Awake()
        {
            Weapons = GetComponents<Weapon>();
        }

        void Start()
        {
            ChangeCurrentWeapon();
        }

        public Weapon GetCurrentWeapon()
        {
            return Weapons[currentWeapon];
        }

        public void SwitchWeaponUp()
        {
            // Wraps around: with two weapons, index 1 goes back to 0; with none, the modulo
            // throws.
            currentWeapon = (currentWeapon + 1) % Weapons.Length;
            ChangeCurrentWeapon();
        }

        public void ApplyPhysicActions(List<ActionCode> actionCodes)
        {
            var weapon = GetCurrentWeapon();
            if (!actionCodes.Contains(ActionCode.Fire) || weapon.Ammo == 0)
                return;
            weapon.Ammo--;
            if (weapon.Ammo == 0)
                weapon.ReloadingProcess = 1;
            ChangeCurrentWeapon();
        }

        void Update()
        {
            foreach (var weapon in Weapons)
            {
                if (weapon.ReloadingProcess == 0)
                    continue;
                // Falls by deltaTime / ReloadTime, so 1 reaches 0 after ReloadTime seconds: 120
                // frames for 2 s at 1/60 s.
                weapon.ReloadingProcess = Mathf.MoveTowards(weapon.ReloadingProcess, 0, Time.deltaTime / weapon.ReloadTime);
                if (weapon.ReloadingProcess == 0)
                {
                    weapon.Ammo = weapon.AmmoMax;
                    ChangeCurrentWeapon();
                }
            }
        }

        void ChangeCurrentWeapon()
        {
            if (OnChangeCurrentWeapon != null)
            {
                OnChangeCurrentWeapon();
            }
        }
    }
}
