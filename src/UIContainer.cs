/*
 * Wraps a GameObject instantiated from Global.UIContainerPrefab and exposes its parent, local
 * position, size and active state. Dispose marks it disposed, removes all listeners and destroys
 * the object. Size writes all go through the cached _sizeDelta, so Width and Height change one
 * axis and keep the other from the last value set through this class.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIContainer : EventDispatcher
{
    protected GameObject _container;
    private RectTransform _rectTransform;
    /// <summary>
    /// Cached size that the Width, Height and SizeDelta setters edit and push whole to the
    /// RectTransform. A size changed directly on the RectTransform is overwritten by the other
    /// axis's cached value on the next setter call.
    /// </summary>
    private Vector2 _sizeDelta;
    protected bool _isDispose;
    protected bool _isActive;

    public UIContainer(float width = 100, float height = 100)
    {
        _container = GameObject.Instantiate<GameObject>(Global.UIContainerPrefab);
        _rectTransform = _container.GetComponent<RectTransform>();

        SizeDelta = new Vector2(width, height);
        _rectTransform.sizeDelta = SizeDelta;
    }

    public GameObject AddChild(GameObject prefab)
    {
        return GameObjectUtil.AddChild(_container, prefab);
    }

    public void AddChild(Transform child)
    {
        // Passing false keeps the child's local position, rotation and scale rather than its world
        // placement, so it lays out relative to the container.
        child.SetParent(_rectTransform, false);
        child.gameObject.layer = _rectTransform.gameObject.layer;
    }

    public Transform Parent
    {
        get
        {
            return _container.transform.parent;
        }
        set
        {
            _container.transform.SetParent(value, false);
        }
    }

    public float Width
    {
        get
        {
            return RectTransform.sizeDelta.x;
        }
        set
        {
            _sizeDelta.x = value;
            _rectTransform.sizeDelta = _sizeDelta;
        }
    }

    public float Height
    {
        get
        {
            return RectTransform.sizeDelta.y;
        }
        set
        {
            _sizeDelta.y = value;
            _rectTransform.sizeDelta = _sizeDelta;
        }
    }

    public virtual Vector3 Position
    {
        get
        {
            return _container.transform.localPosition;
        }
        set
        {
            _container.transform.localPosition = value;
        }
    }

    public RectTransform RectTransform
    {
        get
        {
            return _rectTransform;
        }
    }

    public Vector2 SizeDelta
    {
        get
        {
            return _sizeDelta;
        }
        set
        {
            _sizeDelta = value;
            _rectTransform.sizeDelta = _sizeDelta;
        }
    }

    public virtual void SetActive(bool value)
    {
        _isActive = value;
        _container.SetActive(value);
    }

    public virtual void Dispose()
    {
        _isDispose = true;
        RemoveAllEventListender();
        GameObject.Destroy(_container);
    }
}
