/*
 * Base for popup and window views. Show stores the caller's data, parents the object under the UI
 * root, activates it and calls OnShow; Hide runs OnHide once and then destroys the object, so
 * subclasses override the On hooks rather than Unity messages.
 */
using System;
using UnityEngine;

/// <summary>
/// 视图模块(popUp,Window)
/// </summary>
public class AppModule : MonoBehaviour
{
    private ModuleEnum type;
    protected Transform mask;
    protected object data;
    private bool isHide = false;

    public void Awake()
    {
        OnAwake();
    }

    public void Show(object obj = null)
    {
        data = obj;
        // Passing false keeps the local position, rotation and scale instead of preserving the
        // world ones.
        transform.SetParent(StageManager.UIRoot, false);
        gameObject.SetActive(true);
        OnShow();
    }

    protected virtual void OnDestroy()
    {
        if (isHide == false)
        {
            isHide = true;
            OnHide();
        }
    }

    public virtual void Hide()
    {
        // Calling OnDestroy first runs OnHide before destruction; when Unity later calls OnDestroy
        // itself, isHide is already true, so OnHide does not run twice.
        OnDestroy();
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public ModuleEnum Type
    {
        get { return type; }
        set { type = value; }
    }

    private void OnClosePanel(GameObject go)
    {
        OnClose();
    }

    protected virtual void OnAwake()
    {

    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    protected virtual void OnClose()
    {
        Hide();
    }



    public bool IsHide
    {
        get { return isHide; }
        set { isHide = value; }
    }
}
