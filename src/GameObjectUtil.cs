/*
 * Puts objects under a parent Transform: AddChild moves an existing child or instantiates a
 * prefab, copying the parent's layer to that one object only, and CloneGameObject instantiates a
 * model, activates it and resets its local rotation and scale.
 */
using UnityEngine;

public static class GameObjectUtil
{
    public static void AddChild(Transform parent, Transform child)
    {
        if (child != null && parent != null)
        {
            // false keeps the child's local values, so it is placed relative to the parent instead
            // of keeping its world pose.
            child.SetParent(parent.transform, false);
            child.gameObject.layer = parent.gameObject.layer;
        }
    }

    public static GameObject AddChild(this GameObject parent, GameObject prefab)
    {
        var go = GameObject.Instantiate(prefab);

        if (go != null && parent != null)
        {
            Transform tf = go.transform;
            tf.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go;
    }

    public static GameObject CloneGameObject(GameObject model, Transform parent)
    {
        GameObject goInstant = GameObject.Instantiate(model);

        goInstant.SetActive(true);

        goInstant.transform.SetParent(parent, false);
        goInstant.transform.localEulerAngles = Vector3.zero;
        goInstant.transform.localScale = Vector3.one;

        return goInstant;
    }
}
