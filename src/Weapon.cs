using UnityEngine;

namespace BelvaLia.Weapons
{
    public enum WeaponType { Standard, WeaponMinigun, WeaponMortar, WeaponMiniRocket, WeaponRocket, WeaponBomb }

    // ReloadingProcess falls from 1 to 0 over ReloadTime after the last round.
    public class Weapon : MonoBehaviour
    {
        public WeaponType WeaponType;
        public int AmmoMax = 30, Ammo;
        public float ReloadTime = 2, ReloadingProcess;

        void Awake()
        {
            Ammo = AmmoMax;
        }
    }
}
