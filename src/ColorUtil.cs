/*
 * Shared colour constants, with damage tints written as 0–255 channel values scaled to Unity's 0–1
 * range.
 */
using UnityEngine;

public class ColorUtil
{
    public ColorUtil()
    {
    }

	public static Color WHITE = new Color(1f, 1f, 1f);
	public static Color DAMAGE_BLUE = new Color(156.0f/255.0f, 197.0f/255.0f, 255.0f/255.0f);
	public static Color DAMAGE_RED = new Color(1f, 171.0f/255.0f, 171.0f/255.0f);
}
