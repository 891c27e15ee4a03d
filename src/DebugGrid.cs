using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One debug map cell; text goes to the child "Text", since the cell's own object holds the Image.
/// </summary>
public class DebugGrid : MonoBehaviour
{
    public string text
    {
        set { transform.Find("Text").GetComponent<Text>().text = value; }
    }
}
