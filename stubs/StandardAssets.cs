// Stand-in for the Unity standard assets that the scripts use: the image effects' base class and their
// distortion helper, which hands the effect's values to its material (no pixels: there is no renderer),
// and the cross-platform input joystick, whose input the player sets.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;
	public Material material { get { return effectMaterial ?? (effectMaterial = new Material ()); } }
}

public static class ImageEffects
{
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat ("_Angle", angle);
		material.SetFloat ("_CenterX", center.x);
		material.SetFloat ("_CenterY", center.y);
		material.SetFloat ("_RadiusX", radius.x);
		material.SetFloat ("_RadiusY", radius.y);
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public class Joystick : MonoBehaviour
	{
		public static Vector2 joyStickInput;
	}
}
