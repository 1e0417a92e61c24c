/*
 * While time is effectively paused, advances the attached ParticleSystem by real frame time.
 */
using UnityEngine;


public class UnscaledTimeParticle : MonoBehaviour {
	void Update() {
		if (Time.timeScale < 0.01f) {
            this.gameObject.GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, true, false);
		}
		
	}
}
