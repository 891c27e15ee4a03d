/*
 * Names the layers and sorting layers used in scenes and turns a layer name into its index or a
 * bit mask.
 */
using UnityEngine;

public class LayerUtil{
	public static string GROUND = "Ground";
	public static string SCENE_UNIT = "SceneUnit";
	public static string SCENE_AIR_UNIT = "SceneAirUnit";
	public static string UI = "UI";

	public static string SORTING_LAYER_SHADOW  = "Shadow";
	public static string SORTING_LAYER_BEHIND_EFFECT  = "BehindEffect";
	public static string SORTING_LAYER_UNIT_BOTTOM = "SceneUnitBottom";
	public static string SORTING_LAYER_SCENE_UNIT = "SceneUnit";
	public static string SORTING_LAYER_UNIT_TOP = "SceneUnitTop";
	public static string SORTING_LAYER_FRONT_EFFECT  = "FrontEffect";
	public static string SORTING_LAYER_ALERT  = "Alert";

	public static int GetMask(string layerName)
	{
		// Index 8 gives 1 << 8 = 256; an unknown name gives -1, which C# shifts as 31.
		return (1 << LayerMask.NameToLayer(layerName));
	}

	public static int GetLayerIndex(string layerName)
	{
		return LayerMask.NameToLayer(layerName);
	}
}
