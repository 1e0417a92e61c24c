/*
 * Serializable holder pairing a collider and transform with a tip effect object.
 */
using System;

using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic{
    [Serializable]
	public class ListenTarget{
		public Collider _collider;
        public Transform _transform;
        public GameObject tipEffect;
    }
}
