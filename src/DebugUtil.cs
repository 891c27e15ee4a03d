using UnityEngine;
using UnityEngine.UI;

public static class DebugUtil
{
    /// <summary>
    /// Writes the frame rate into the Text on the same GameObject about twice a second.
    /// </summary>
    public class ShowFPS : MonoBehaviour
    {
        private Text _txt;
        private int _frames;
        private float _time;

        void Start()
        {
            _txt = GetComponent<Text>();
        }

        void Update()
        {
            _frames++;
            _time += Time.deltaTime;
            if (_time >= 0.5f)
            {
                _txt.text = "FPS:" + Mathf.RoundToInt(_frames / _time);
                _frames = 0;
                _time = 0;
            }
        }
    }
}
