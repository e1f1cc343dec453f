/*
 * Keeps one particle prefab from prefabList, picked by index, instantiated under this object. Init
 * does nothing for the index already current or when there is no list; otherwise it destroys the
 * current instance, records the index and loads the prefab if the index is in range. Load puts the
 * instance on the "UILevelMapBg" layer and sets the render queue of this object's
 * ParticleLayerControl. UpdateLayerWidget ties that control to the level map background widget and
 * every other control to layerWidget.
 */
using UnityEngine;
/// <summary>
/// 多个特效序列
/// </summary>
public class UIParticleEffectList : MonoBehaviour
{
    public UIWidget layerWidget;
    public GameObject[] prefabList;
    private GameObject particleGo;
    private ParticleSystem particleRoot;
    private ParticleLayerControl particleLayerCtr;

    private int currentEffect = -1;

    public void Init(int effectIndex)
    {
        if(particleLayerCtr == null)
        {
            // Load and UpdateLayerWidget use this control without a null check, so this object
            // needs a ParticleLayerControl before Init.
            particleLayerCtr = base.gameObject.GetComponent<ParticleLayerControl>();
        }
        if (currentEffect == effectIndex || prefabList == null)
        {
            return;
        }
        if (particleGo != null)
        {
            Clear();
        }
        // An out-of-range index is still recorded, so repeating it returns early with nothing
        // loaded.
        currentEffect = effectIndex;
        if (currentEffect < 0 || currentEffect >= prefabList.Length)
        {
            return;
        }
        Load(prefabList[currentEffect]);
        if (particleGo != null)
        {
            UpdateLayerWidget();
        }
    }

    public void Clear()
    {
        // Resetting the index lets the next Init load any prefab again, including the same one.
        currentEffect = -1;
        if (particleGo != null)
        {
            GameObject.Destroy(particleGo);
            particleGo = null;
        }
        particleRoot = null;
    }

    public void Play()
    {
        // Does nothing until Init has loaded an instance.
        if(particleGo == null)
        {
            return;
        }
        particleGo.SetActive(true);
        if (null != particleRoot)
        {
            particleRoot.Stop(true);
            particleRoot.Play(true);
            TDDebug.LogUI("play particleGo " + Time.time);
        }
    }

    /// <summary>
    /// Load does not destroy an existing instance; Init clears first.
    /// </summary>
    public void Load(GameObject prefab)
    {
        if (prefab != null)
        {
            particleGo = GameObject.Instantiate(prefab);
            if (particleGo != null)
            {
                particleGo.transform.parent = gameObject.transform;
                particleGo.transform.localScale = Vector3.one;
                particleGo.transform.localPosition = Vector3.zero;
                particleGo.transform.localRotation = Quaternion.identity;
                MUtils.SetAllChildLayer(particleGo.transform, LayerMask.NameToLayer("UILevelMapBg"));
                // Index 4 gets render queue 0 and every other index 100.
                if (currentEffect == 4)
                {
                    particleLayerCtr.renderQueue = 0;
                }
                else
                {
                    particleLayerCtr.renderQueue = 100;
                }
                particleRoot = particleGo.GetComponent<ParticleSystem>();
            }
        }
    }

    /// <summary>
    /// 层和摄影机无关
    /// </summary>
    /// <param name="xx"></param>
    public void UpdateLayerWidget(float xx = 0)
    {
        // The host control always follows the level map background widget; xx sets the instance's
        // horizontal offset, and the default of 0 recentres it.
        particleLayerCtr.dependRenderObj = UIFbLevelPanel.instance.curLevelMap.textureBgCtrl.GetComponent<UIWidget>();
        particleGo.transform.localPosition = new Vector3(xx, 0, 0);
        if (layerWidget == null)
        {
            return;
        }
        // Inactive children are included; the host control is skipped so it keeps the background
        // widget.
        ParticleLayerControl[] childControl = gameObject.GetComponentsInChildren<ParticleLayerControl>(true);
        if (childControl != null)
        {
            for (int i = 0; i < childControl.Length; i++)
            {
                if (childControl[i] != particleLayerCtr)
                {
                    childControl[i].dependRenderObj = layerWidget;
                }
            }
        }
    }

    /// <summary>
    /// Hides the instance without destroying it; Play shows and restarts it.
    /// </summary>
    public void Stop()
    {
        if (null != particleRoot)
        {
            particleRoot.Stop(true);//加(true)可以把预设的子ps都停止掉
        }
        if (particleGo != null)
        {
            particleGo.SetActive(false);
        }
    }
}
