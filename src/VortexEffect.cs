using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase {
	/// <summary>
	/// Same distortion call as the twirl effect; only the default radius differs, 0.4 instead of
	/// 0.3.
	/// </summary>
	public Vector2 radius = new Vector2(0.4F, 0.4F);
	public float angle = 50;
	public Vector2 center = new Vector2(0.5F, 0.5F);
	
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {		
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
