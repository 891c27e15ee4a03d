using UnityEngine;

/// <summary>
/// A battle HUD part: Init with its instantiated prefab, then Show, and Dispose at the end.
/// </summary>
public interface IBattleUI
{
    void Init(GameObject obj, object data = null);
    void Show();
    void Dispose();
}
