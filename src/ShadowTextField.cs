/*
 * Gives a UI Text a drop shadow by cloning its object under the same parent and colouring the
 * clone black. The clone is offset one unit right and down and placed just behind the original in
 * sibling order. Use SetText instead of writing either Text directly, so the two copies keep the
 * same string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShadowTextField
{

    ///阴影对象
    private GameObject _shadow;
    private Text _shadowText;

    ///玩家名字对象
    private Text _rawText;

    public ShadowTextField(GameObject textField)
    {
        _rawText = textField.GetComponent<Text>();
        _shadow = GameObjectUtil.CloneGameObject(textField, textField.transform.parent);
        _shadowText = _shadow.GetComponent<Text>();

        _shadowText.color = new Color(0, 0, 0);
        _shadow.transform.localPosition = new Vector3(textField.transform.localPosition.x + 1, textField.transform.localPosition.y - 1, 0);
        _shadow.transform.SetSiblingIndex(textField.transform.GetSiblingIndex());
        textField.transform.SetSiblingIndex(textField.transform.GetSiblingIndex() + 1);
    }

    public void SetText(string text)
    {
        _rawText.text = text;
        _shadowText.text = text;
    }

    public void Dispose()
    {
        _shadow = null;
        _shadowText = null;
        _rawText = null;
    }

}
