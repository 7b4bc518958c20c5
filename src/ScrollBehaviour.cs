/*
 * Scrolls a material's texture offset by uvAnimationRate per second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{
	public int materialIndex;

	public Vector2 uvAnimationRate = new Vector2(1f, 0f);

	public string textureName = "_MainTex";

	private Vector2 uvOffset = Vector2.zero;

	private void LateUpdate()
	{
		// The offset keeps growing while the renderer is disabled: a rate of (1,0) over 3 seconds
		// gives (3,0).
		uvOffset += uvAnimationRate * Time.deltaTime;
		if (GetComponent<Renderer>().enabled)
		{
			GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
		}
	}
}
