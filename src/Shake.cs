/*
 * Wobbles a UI element by driving the z component of its local rotation with a sine wave while
 * shaking is on. Start saves the initial rotation, StartShake resets the phase and StopShake
 * restores the saved rotation. Each frame adds 0.4 to the phase, so z swings within ±0.01 and a
 * full swing takes about 16 frames.
 */
using UnityEngine;
using UnityEngine.UI;

//上下抖动
public class Shake : MonoBehaviour
{
    private float _phase;

    private bool _isShaking;
    private Quaternion _originRotation;
    public Shake() { }

    private void Start()
    {
        RectTransform rt = transform.GetComponent<RectTransform>();
        _originRotation = rt.transform.localRotation;
    }

    public void StopShake()
    {
        _isShaking = false;
        RectTransform rt = transform.GetComponent<RectTransform>();
        rt.localRotation = _originRotation;
    }

    public void StartShake()
    {
        _phase = 0;
        _isShaking = true;
    }

    void Update()
    {
        if (!_isShaking) { return; }
        RectTransform rt = transform.GetComponent<RectTransform>();
        _phase += 0.4f;
        float z = (float)System.Math.Sin(_phase) * 0.01f;
        rt.localRotation = new Quaternion(rt.localRotation.x, rt.localRotation.y, z, rt.localRotation.w);
    }

    public bool IsShaking
    {
        get {
            return _isShaking;
        }
    }
}
