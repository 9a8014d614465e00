using System;
using UnityEngine;

namespace BelvaLia.Weapons.Alarm
{
    // Called by an enemy radar's lock and a rocket on its way.
    public class WeaponAlarm : MonoBehaviour
    {
        public Action<bool> OnRadarAlarm;
        public Action<bool> OnRocketAlarm;

        public void RadarAlarm(bool isActivate)
        {
            if (OnRadarAlarm != null)
            {
                OnRadarAlarm(isActivate);
            }
        }

        public void RocketAlarm(bool isActivate)
        {
            if (OnRocketAlarm != null)
            {
                OnRocketAlarm(isActivate);
            }
        }
    }
}
