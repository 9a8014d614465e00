using UnityEngine;

namespace BelvaLia.Weapons
{
    public enum WeaponType { Standard, WeaponMinigun, WeaponMortar, WeaponMiniRocket, WeaponRocket, WeaponBomb }

    // ReloadingProcess is 1 when the last round leaves and falls to 0 over ReloadTime.
    public class Weapon : MonoBehaviour
    {
        public WeaponType WeaponType;
        public int AmmoMax = 30;
        public int Ammo;
        public float ReloadTime = 2;
        public float ReloadingProcess;

        void Awake()
        {
            Ammo = AmmoMax;
        }
    }
}
