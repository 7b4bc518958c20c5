/*
 * Sets both tail light intensities on each call: 4 while in a forward gear and not braking,
 * otherwise 8, so reverse, neutral and braking make them brighter.
 */
using System;
using UnityEngine;

[Serializable]
public class Lighting
{
	[Tooltip("Point source of light at the position of left rear tail light.[optional]")]
	public Light rearLeft;

	[Tooltip("Point source of light at the position of right rear tail light.[optional]")]
	public Light rearRight;

	public void Main(CarController controller)
	{
		// Nothing changes unless both lights are assigned.
		if (rearLeft != null && rearRight != null)
		{
			if (controller.transmission.gear > 0 && !controller.brake)
			{
				rearLeft.intensity = 4f;
				rearRight.intensity = 4f;
			}
			else
			{
				rearLeft.intensity = 8f;
				rearRight.intensity = 8f;
			}
		}
	}
}
