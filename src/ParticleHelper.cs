/*
 * Raises its particle alpha and emission and its light's intensity and range, each by its own rate
 * per second.
 */
using UnityEngine;

public class ParticleHelper : MonoBehaviour {
	public bool varyAlpha;
	public bool varyEmission;
	public bool varyIntensity;
	public bool varyRange;
	public float alphaRate;
	public float emissionRate;
	public float intensityRate;
	public float rangeRate;

	public void IncreaseAlpha()
	{
		Color c = particleSystem.startColor;
		particleSystem.startColor = new Color(c.r, c.g, c.b, c.a + alphaRate * Time.deltaTime);
	}

	public void IncreaseEmission()
	{
		particleSystem.emissionRate += emissionRate * Time.deltaTime;
	}

	public void IncreaseIntensity()
	{
		light.intensity += intensityRate * Time.deltaTime;
	}

	public void IncreaseRange()
	{
		light.range += rangeRate * Time.deltaTime;
	}
}
