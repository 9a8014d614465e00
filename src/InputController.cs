/*
 * Each Update rebuilds ActionCodes from scratch with the keys held now, so released keys drop out
 * and readers holding the list see it change in place.
 */
using System.Collections.Generic;
using BelvaLia.PhysicsModel;
using UnityEngine;

namespace BelvaLia.InputModel
{
    // Keys[i] is held for the ActionCode of value i.
    public class InputController : MonoBehaviour
    {
        public KeyCode[] Keys = { KeyCode.W, KeyCode.S, KeyCode.Space };
        public List<ActionCode> ActionCodes = new List<ActionCode>();

        void Update()
        {
            ActionCodes.Clear();
            for (int i = 0; i < Keys.Length; i++)
            {
                if (Input.GetKey(Keys[i]))
                    ActionCodes.Add((ActionCode) i);
            }
        }
    }
}
