/*
 * Keeps at most one life bar and one casting bar per owner GameObject, in two dictionaries. Show
 * reuses the owner's bar when its type matches. Otherwise it hides that bar and takes a free bar
 * of the type or instantiates one from its prefab. Recycle puts a bar into the shared free list
 * and clears the owner's slot if it still points there. Awake sets instance and the camera
 * HpSliderBase uses.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the battle's world bars (HpSlider) over the actors: one life bar and one casting bar
/// per actor, made from the prefab of each slider type and reused once hidden.
/// </summary>
public class HpSliderMgr : MonoBehaviour
{
    public static HpSliderMgr instance;

    /// <summary>
    /// Prefabs, one per ESliderType; a type with no prefab uses the first.
    /// </summary>
    public List<HpSlider> sliderPrefabs = new List<HpSlider>();
    public Camera uiCamera;

    /// <summary>
    /// Static, so pooled bars are shared by the manager; OnDestroy clears it.
    /// </summary>
    private static readonly List<HpSlider> freeList = new List<HpSlider>();
    private readonly Dictionary<GameObject, HpSlider> hpSliders = new Dictionary<GameObject, HpSlider>();
    private readonly Dictionary<GameObject, HpSlider> castSliders = new Dictionary<GameObject, HpSlider>();

    void Awake()
    {
        instance = this;
        if (uiCamera != null)
        {
            HpSliderBase.uiCamera = uiCamera;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        freeList.Clear();
    }

    /// <summary>
    /// Takes a hidden bar back for reuse, out of the owner's slot.
    /// </summary>
    public static void Recycle(HpSlider slider)
    {
        if (instance != null && slider.owner != null)
        {
            instance.RemoveFrom(instance.hpSliders, slider);
            instance.RemoveFrom(instance.castSliders, slider);
        }
        // The Contains check keeps one bar from entering the pool twice and being handed to two
        // owners.
        if (!freeList.Contains(slider))
        {
            freeList.Add(slider);
        }
    }

    void RemoveFrom(Dictionary<GameObject, HpSlider> slots, HpSlider slider)
    {
        HpSlider current;
        // The slot is cleared only if it still holds this very bar, so recycling an older bar does
        // not unhook a newer one given to the same owner.
        if (slots.TryGetValue(slider.owner, out current) && current == slider)
        {
            slots.Remove(slider.owner);
        }
    }

    HpSlider GetSlider(Dictionary<GameObject, HpSlider> slots, GameObject owner, ESliderType type)
    {
        HpSlider slider;
        if (slots.TryGetValue(owner, out slider) && slider != null && slider.type == type)
        {
            return slider;
        }
        // A non-null slider here means the owner's bar has the wrong type; it is hidden before
        // being replaced.
        if (slider != null)
        {
            slider.HideSlider();
        }
        slider = null;
        for (int i = 0; i < freeList.Count; i++)
        {
            // Null entries are skipped but stay in the list.
            if (freeList[i] != null && freeList[i].type == type)
            {
                slider = freeList[i];
                freeList.RemoveAt(i);
                break;
            }
        }
        if (slider == null)
        {
            HpSlider prefab = GetPrefab(type);
            if (prefab == null)
            {
                // With no prefab at all, nothing is shown and the slot is not reassigned.
                return null;
            }
            slider = Instantiate(prefab) as HpSlider;
            slider.transform.parent = transform;
            slider.type = type;
            slider.Init();
        }
        slots[owner] = slider;
        return slider;
    }

    HpSlider GetPrefab(ESliderType type)
    {
        foreach (HpSlider prefab in sliderPrefabs)
        {
            if (prefab != null && prefab.type == type)
            {
                return prefab;
            }
        }
        // A type with no prefab gets sliderPrefabs[0]. The clone's type is then set to the
        // requested one, so later lookups by type find it.
        return sliderPrefabs.Count > 0 ? sliderPrefabs[0] : null;
    }

    void Show(Dictionary<GameObject, HpSlider> slots, GameObject owner, float value, float height, ESliderType type, string name = null)
    {
        HpSlider slider = GetSlider(slots, owner, type);
        if (slider != null)
        {
            slider.ShowSlider(owner, value, height, name);
        }
    }

    void Hide(Dictionary<GameObject, HpSlider> slots, GameObject owner)
    {
        HpSlider slider;
        if (slots.TryGetValue(owner, out slider) && slider != null)
        {
            slider.HideSlider();
        }
        // The slot is removed even if it held null, so the next Show starts from the pool.
        slots.Remove(owner);
    }

    public void ShowHpSlider(GameObject owner, float value, float height, ESliderType type)
    {
        Show(hpSliders, owner, value, height, type);
    }

    public void ShowBossHpSlider(GameObject owner, float value, float height, string name)
    {
        // Boss bars share the life-bar slot, so showing one replaces that owner's ordinary life
        // bar.
        Show(hpSliders, owner, value, height, ESliderType.SliderBossHp, name);
    }

    public void HideBattleHpSlider(GameObject owner)
    {
        Hide(hpSliders, owner);
    }

    public void ShowCastSlider(GameObject owner, float value, float height, ESliderType type)
    {
        Show(castSliders, owner, value, height, type);
    }

    public void HideCastSlider(GameObject owner)
    {
        Hide(castSliders, owner);
    }
}
