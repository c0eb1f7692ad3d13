/*
 * Each frame, asks every listed particle helper to raise whichever of alpha, emission, intensity
 * or range it is flagged to vary; the flags are checked independently, so one helper can change
 * several values.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fire : MonoBehaviour {

				public List<ParticleHelper> particles;
				// Update is called once per frame
				void Update () {
								foreach (var particle in particles) {
												if (particle.varyAlpha)
																particle.IncreaseAlpha();
												if (particle.varyEmission)
																particle.IncreaseEmission();
												if (particle.varyIntensity)
																particle.IncreaseIntensity();
												if (particle.varyRange)
																particle.IncreaseRange();
								}
				}
}
