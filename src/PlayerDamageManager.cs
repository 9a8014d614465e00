/*
 * Starts HP at MaxHP on Awake. ApplyDamage lowers HP to no less than 0 and reports HP / MaxHP (30
 * of 100 gives 0.7), then destroys the object once HP is exactly 0.
 */
using System;
using UnityEngine;

namespace BelvaLia.Weapons
{
    public class PlayerDamageManager : MonoBehaviour
    {
        public float MaxHP = 100, HP;
        public Action<float> OnHPChanged;

        void Awake()
        {
            HP = MaxHP;
        }

        public void ApplyDamage(float damage)
        {
            HP = Mathf.MoveTowards(HP, 0, damage);
            if (OnHPChanged != null)
            {
                OnHPChanged(HP / MaxHP);
            }
            if (HP == 0)
                Destroy(gameObject);
        }
    }
}
