/*
 * Design-size UI helpers. UI roots are WIDTH x HEIGHT with the origin at the bottom left; sizes go
 * to RectTransform.sizeDelta and positions are local. SetScale also works as an extension.
 */
using UnityEngine;

public static class UIUtil
{
    public const float WIDTH = 720f;
    public const float HEIGHT = 1280f;
    /// <summary>
    /// Scale of the SpriteRenderer containers under the UI, so a sprite (100 pixels per unit) draws
    /// at its pixel size.
    /// </summary>
    public const float SpriteRendererScale = 100f;

    private static Canvas _canvas;

    public static void Setup(Canvas canvas)
    {
        _canvas = canvas;
    }

    public static void SetSize(Transform t, float width, float height)
    {
        ((RectTransform)t).sizeDelta = new Vector2(width, height);
    }

    public static void SetScale(this Transform t, Vector3 scale)
    {
        t.localScale = scale;
    }

    public static void SetPosition(Transform t, Vector3 position)
    {
        t.localPosition = position;
    }

    public static void CenterToScreen(Transform t)
    {
        Vector2 pos = GetCenterToScreenPos(t);
        t.localPosition = new Vector3(pos.x, pos.y, t.localPosition.z);
    }

    /// <summary>
    /// The local position that puts the middle of t's rect at the middle of the screen.
    /// </summary>
    public static Vector2 GetCenterToScreenPos(Transform t)
    {
        RectTransform rt = (RectTransform)t;
        Rect rect = rt.rect;
        return new Vector2((WIDTH - rect.width) / 2 + rt.pivot.x * rect.width, (HEIGHT - rect.height) / 2 + rt.pivot.y * rect.height);
    }

    /// <summary>
    /// The pointer in UI units from the bottom left of the screen.
    /// </summary>
    public static Vector2 GetUIMousePoint()
    {
        Vector3 pos = Input.mousePosition;
        return new Vector2(pos.x / _canvas.scaleFactor, pos.y / _canvas.scaleFactor);
    }
}
