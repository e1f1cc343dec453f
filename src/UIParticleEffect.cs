/*
 * Hosts one particle prefab instance under this object, loaded lazily from the assigned prefab or
 * from Resources "Effect/<name>". Play and PlayLoop load the prefab if needed, show it and restart
 * its root particle system. Timed play counts down in Update and stops with an end callback.
 * UpdateLayerWidget ties rendering order to a widget through ParticleLayerControl, and
 * destroyOnEnd makes Stop destroy the instance.
 */
using UnityEngine;

public class UIParticleEffect : MonoBehaviour
{
	public bool loadOnStart = false;
	public GameObject uiEffect;//prefab
	public string uiEffectName;//load by name
	public bool isDefaultPlay;

    public bool isSupportChild = true;
    public bool runOnlyOnce = true;

	public UIWidget layerWidget;
	public int renderQue;
	public int audioID;
	public bool destroyOnEnd = false;//最后一次播放后挂载对象是否销毁

	private GameObject particleGO;
	private ParticleSystem particleTop;

	/// <summary>
	/// Set before the load attempt, so a missing prefab is not retried until Clear resets it.
	/// </summary>
	private bool loaded = false;
	private bool isPlay;
	private float playTime;
	private CommonDefine.voidfunc playEndFunc;

	void Start()
	{
		if (loadOnStart)
		{
			Load();
		}
		if (isDefaultPlay)
		{
			UpdateLayerWidget();
			Play();
		}
	}

	public void SetLayerWidget(UIWidget widget)
	{
		layerWidget = widget;
		// The widget is stored even before loading; Init applies it once the instance exists.
		if(particleGO == null)
		{
			return;
		}

		UpdateLayerWidget();
	}

	public void UpdateLayerWidget()
	{
		if(layerWidget == null)
		{
			return;
		}

		if(particleGO == null)
		{
			return;
		} 
		ParticleLayerControl layerControl = particleGO.GetComponent<ParticleLayerControl>();
		if(layerControl == null)
		{
			layerControl = particleGO.AddComponent<ParticleLayerControl>();
		}
		layerControl.dependRenderObj = layerWidget;
        layerControl.isSupportChild = isSupportChild;
        // Assigned, not added, so repeated calls keep the same queue offset.
        layerControl.renderQueue = renderQue;
        layerControl.runOnlyOnce = runOnlyOnce;

		// The instance is a child here, so its control is included; with the default search,
		// inactive children are skipped.
		ParticleLayerControl[] childControl = gameObject.GetComponentsInChildren<ParticleLayerControl>();
		if(childControl == null)
		{
			return;
		}
		for(int i=0;i<childControl.Length;i++)
		{
			childControl[i].dependRenderObj = layerWidget;
		}
	}

	public void Load()
	{
		if(loaded)
		{
			return;
		}
		loaded = true;

		if(uiEffect != null)
		{
			particleGO = GameObject.Instantiate(uiEffect);
		}
		else if (string.IsNullOrEmpty(uiEffectName))
		{
			Debug.LogError("UIParticleEffect Load Error: Effect Prefab is missing in " + MUtils.GetTransformPath(transform));
			return;
		}
		else
		{
			// Loaded by path under Resources; a non-GameObject asset counts as missing.
			GameObject loadObject = Resources.Load("Effect/" + uiEffectName) as GameObject;
			if (loadObject == null)
			{
				Debug.LogError("UIParticleEffect Load Error: Prefab <Effect//" + uiEffectName + "> is missing in " + MUtils.GetTransformPath(transform));
				return;
			}
			particleGO = GameObject.Instantiate(loadObject);
		}

		if(particleGO != null)
		{
			particleGO.transform.parent = gameObject.transform;
			particleGO.transform.localScale = Vector3.one;
			particleGO.transform.localPosition = Vector3.zero;
			// Only the instance's root object takes this object's layer.
			particleGO.layer = gameObject.layer;
			particleTop = particleGO.GetComponent<ParticleSystem>();

            MUtils.ScaleParticle(particleGO.transform);
		}
	}

	private void Init()
	{
		Load();
		UpdateLayerWidget();
	}

	public void Play(float time, CommonDefine.voidfunc endFunc = null)
	{
		// Only timed play sets isPlay, so IsPlaying and the Update countdown ignore plain Play
		// calls.
		isPlay = true;
		playTime = time;
		playEndFunc = endFunc;
		Play();
	}

	public void Play()
	{
		if(particleGO == null)
		{
			Init();
		}
		if(particleGO != null)
		{
			particleGO.SetActive(true);
		}

		if (particleTop != null)
        {
            // Stopping first makes each call restart the effect from the beginning.
            particleTop.Stop(true);
            particleTop.Play();
			TDDebug.LogUI("play particle " + Time.time);
        }
        // Sound plays on every Play call; PlayLoop plays none.
        AudioMgr.PlaySound(audioID);
	}

	public void PlayLoop()
	{
        if (particleGO == null)
        {
            Init();
        }
		if(particleGO != null)
		{
			particleGO.SetActive (true);
		}

        if (null != particleTop)
        {
            particleTop.Stop(true);
            // Looping is switched on for the root system only.
            particleTop.loop = true;
            particleTop.Play(true);
            TDDebug.LogUI("PlayLoop particle " + Time.time);
        }
	}

	public bool IsPlaying
	{
		get
		{
		    return isPlay;
		}
	}

	void Update ()
	{
		if (isPlay)
		{
			// Example: Play(2) stops the effect, with its callback, after about 2 s of frame time.
			playTime -= Time.deltaTime;
			if (playTime <= 0)
			{
				Stop(true);
			}
		}
	}

	/// <summary>
	/// 外边
	/// </summary>
	public void Stop(bool callFunc = false)
	{
		StopAnimation();
		// The callback runs only for an active timed play and only when asked, and isPlay is
		// cleared afterwards, so it runs at most once per timed play.
		if (isPlay && callFunc && playEndFunc != null)
		{
			playEndFunc();
		}
		if(particleGO != null)
		{
			particleGO.SetActive(false);
		}
		isPlay = false;
		if (destroyOnEnd)
		{
			Clear();
		}
    }

	private void StopAnimation()
	{
        if (null != particleTop)
		{
			particleTop.Stop(true);//加(true)可以把预设的子ps都停止掉
        }
		if(particleGO != null)
		{
			particleGO.SetActive(false);
		}
	}

	public void Clear()
	{
		loaded = false;
		particleTop = null;
		if(particleGO != null)
		{
			GameObject.Destroy(particleGO);
			particleGO = null;
			// Unused assets are unloaded only after an instance was destroyed.
			Resources.UnloadUnusedAssets();
		}
	}

	public void SetEffectVisable(bool visable)
	{
		if(particleGO != null)
		{
			particleGO.gameObject.SetActive(visable);
		}
	}

	public void SetParent(Transform parent)
	{
		if(particleGO == null)
		{
			return;
		}
		// Re-parenting also resets scale and position; the same parent is left alone.
		if(particleGO.transform.parent.Equals(parent))
		{
			return;
		}
		particleGO.transform.parent = parent;
		particleGO.transform.localScale = Vector3.one;
		particleGO.transform.localPosition = Vector3.zero;
	}
}
