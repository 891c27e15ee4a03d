/*
 * Adapts objects laid out at a 750 by 1344 design size to the real screen. Each method measures
 * the screen in design units by holding one axis at its design length, then stretches an object
 * along the other axis or shifts it by half the extra length toward a screen edge. ScreenToLocal
 * maps a screen pixel into design units relative to an object and its ancestors.
 */
using UnityEngine;

public class ResizeUtil
{
	public const float STANDARD_WIDTH = 750;
	public const float STANDARD_HEIGHT = 1344;

	public static void ResizeWidth(GameObject obj)
	{
		// At design height a 1080 by 1920 screen is 1080 * 1344 / 1920 = 756 units wide, so the x
		// scale becomes 756 / 750 + 0.01 = 1.018.
		var screenWidth = Screen.width * (STANDARD_HEIGHT / Screen.height);
		obj.transform.localScale = new Vector3(screenWidth / STANDARD_WIDTH + 0.01f, obj.transform.localScale.y, obj.transform.localScale.z);
	}


	public static void ResizeHeight(GameObject obj)
	{
		// At design width a 1080 by 2340 screen is 1625 units high, giving a y scale of 1625 /
		// 1344 + 0.01 ≈ 1.219.
		var screenHeight = Screen.height * (STANDARD_WIDTH / Screen.width);
		obj.transform.localScale = new Vector3(obj.transform.localScale.x, screenHeight / STANDARD_HEIGHT + 0.01f, obj.transform.localScale.z);
	}

	/// <summary>
	/// 左开齐
	/// </summary>
	/// <param name="obj"></param>
	public static void AlignToLeft(GameObject obj)
	{
		var screenWidth = Screen.width * (STANDARD_HEIGHT / Screen.height);
		// Half the extra width: at 756 units x drops by 3; a screen narrower than the design gives
		// a negative shift, moving the object right.
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x - (screenWidth - STANDARD_WIDTH) / 2, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}

	/// <summary>
	/// 上开齐
	/// </summary>
	/// <param name="obj"></param>
	public static void AlignToTop(GameObject obj)
	{
		var screenHeight = Screen.height * (STANDARD_WIDTH / Screen.width);
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y + (screenHeight - STANDARD_HEIGHT) / 2, obj.transform.localPosition.z);
	}


	public static void AlignToLeftByGap(GameObject obj,int gapx = 0, int gapy = 0)
	{
		var screenWidth = Screen.width * (STANDARD_HEIGHT / Screen.height);
		// The gaps are added after the edge shift, in the same local units.
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x - (screenWidth - STANDARD_WIDTH) / 2 + gapx,
										obj.transform.localPosition.y + gapy,
										obj.transform.localPosition.z);
	}

	/// <summary>
	/// 右开齐
	/// </summary>
	/// <param name="obj"></param>
	public static void AlignToRight(GameObject obj)
	{
		var screenWidth = Screen.width * (STANDARD_HEIGHT / Screen.height);
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x + (screenWidth - STANDARD_WIDTH) / 2, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}

	/// <summary>
	/// 下开齐
	/// </summary>
	/// <param name="obj"></param>
	public static void AlignToBottom(GameObject obj)
	{
		var screenHeight = Screen.height * (STANDARD_WIDTH / Screen.width);
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - (screenHeight - STANDARD_HEIGHT) / 2, obj.transform.localPosition.z);
	}

	public static void AlignToRightByGap(GameObject obj, int gapx = 0, int gapy = 0)
	{
		var screenWidth = Screen.width * (STANDARD_HEIGHT / Screen.height);
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x + (screenWidth - STANDARD_WIDTH) / 2 + gapx,
										obj.transform.localPosition.y + gapy,
										obj.transform.localPosition.z);
	}


	/// <summary>
	/// 居中
	/// </summary>
	/// <param name="obj"></param>
	public static void AlignToCenter(GameObject obj)
	{
		float rateW, rateH;
		// 375 and 672 are half the design width and height; the position is read as a fraction of
		// those and mapped to screen pixels, so x = 187.5 on a 1080-wide screen becomes 540 * 0.5
		// = 270.
		rateW = obj.transform.localPosition.x / 375;
		rateH = obj.transform.localPosition.y / 672;
		obj.transform.localPosition = new Vector3(Screen.width / 2f * rateW, Screen.height / 2f * rateH, obj.transform.localPosition.z);
	}

	public static void AlignToCenterBotton(GameObject obj)
	{
		float rateW;
		rateW = obj.transform.localPosition.x / 375;
		obj.transform.localPosition = new Vector3(Screen.width / 2f * rateW, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}

	public static Vector3 ScreenToLocal(Vector3 screenPos, GameObject localObj)
	{
		var targetPos = Vector3.zero;
		// Both axes use the height ratio: on a 1080 by 1920 screen, pixel (1080, 960) gives x =
		// 540 * 0.7 = 378, y = 0.
		targetPos.x = (screenPos.x - Screen.width / 2f) * (STANDARD_HEIGHT / Screen.height);
		targetPos.y = (screenPos.y - Screen.height / 2f) * (STANDARD_HEIGHT / Screen.height);

		var adjustX = localObj.transform.localPosition.x * localObj.transform.localScale.x;
		var adjustY = localObj.transform.localPosition.y * localObj.transform.localScale.y;
		targetPos.x -= adjustX;
		targetPos.y -= adjustY;
		// Walks to the root, subtracting each ancestor's position times its scale; rotations are
		// not used.
		while (localObj.transform.parent != null)
		{
			adjustX = localObj.transform.parent.localPosition.x * localObj.transform.parent.localScale.x;
			adjustY = localObj.transform.parent.localPosition.y * localObj.transform.parent.localScale.y;
			targetPos.x -= adjustX;
			targetPos.y -= adjustY;

			localObj = localObj.transform.parent.gameObject;
		}
		return targetPos;
	}
}
