// A small working replacement for the standard image-effect assets: only what src/ calls.
using System;
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material createdMaterial;
	protected Material material => createdMaterial ??= new Material(shader);
}

public class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle * (float)Math.PI / 180f);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
