// Replaces NGUI's NGUITools: the helpers the game calls: adding children, finding a component
// among the parents, active state, layers, the UI sound volume and the screen size.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The volume of UI sounds, 0..1.</summary>
    public static float soundVolume = 1f;

    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    /// <summary>A new empty child of the parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    /// <summary>A copy of the prefab made a child of the parent, with an identity local transform.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>The first T on the object or on one of its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go != null ? FindInParents<T>(go.transform) : null;
    }

    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

    /// <summary>Puts the object and all below it on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>Puts everything below the transform (not the transform itself) on the layer.</summary>
    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    /// <summary>The UI camera that draws the layer, else any camera that does.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (UICamera uc in UICamera.list)
        {
            Camera c = uc.cachedCamera;
            if (c != null && (c.cullingMask & mask) != 0) return c;
        }
        foreach (Camera c in Camera.allCameras)
            if ((c.cullingMask & mask) != 0) return c;
        return null;
    }
}
