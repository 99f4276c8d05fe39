/*
 * Hands each rendered frame to ImageEffects.RenderDistortion, together with the inherited material
 * and this component's angle, center and radius (0.3 on both axes by default).
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Twirl")]
[ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.3f, 0.3f);

	public float angle = 50f;

	public Vector2 center = new Vector2(0.5f, 0.5f);

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
	}
}
