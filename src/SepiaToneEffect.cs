/*
 * Passes each rendered frame through the inherited material's shader into the destination texture.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase
{
	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination, this.material);
	}
}
