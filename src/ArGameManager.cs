/*
 * Runs an AR session that shows a single model. OpenGame prompts the user to scan for a plane,
 * subscribes to ARKit anchor events and starts loading the model. The load callback hands the
 * model's transform to ArModelHit and parks the model far away until a tap places it. Each
 * placement calls back into RePlayModelAnimation, which plays the entry animation and sound and
 * blocks further placement for the duration reported by the load. close releases the model and
 * undoes what OpenGame set up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR.iOS;
public class ArGameManager : MonoBehaviour
{
    [HideInInspector]
    public static bool isInArGame = false;

    /// <summary>
    /// Raised by OnClick with the current mouse position, so subscribers receive screen pixels, not
    /// viewport coordinates.
    /// </summary>
    public delegate void onArClick(Vector2 screenPos);
    public event onArClick arClickEvent;

    //ARCamera实例
    public GameObject arCarmera;

    //提示文本
    public Text promptText;

    //要显示的模型控制器
    public DisplayModelController modelController;

    //点击屏幕放置模型组件
    public ArModelHit arModelHit;

    //es设置组件
    public GameObject go;

    [HideInInspector]
    public bool isModelInBorn = false;

    private int m_heroId;

    /// <summary>
    /// Duration handed back by the model load callback, used as the Invoke delay that clears
    /// isModelInBorn.
    /// </summary>
    private float modelBornTime = 0f;
    private static ArGameManager _instrance = null;
    void Awake()
    {
        // The first instance to wake becomes the shared one; later instances do not replace it.
        if (_instrance == null)
        {
            _instrance = this;
        }
    }
    public static ArGameManager GetInstance()
    {
        return _instrance;
    }

	public void OpenGame(int modelId,bool niceModel ,int heroId){
        isInArGame = true;
        ShowText(StormLocalization.Get("scan_plane"));
        ForceInputCtrl.ShowForceInputPanel(true);
        go.SetActive(true);

        modelBornTime = 0f;
        isModelInBorn = false;

		// Each call adds one handler and CloseGame removes one, so the two calls must be paired or
		// the plane prompt runs more than once per anchor.
		UnityARSessionNativeInterface.ARAnchorAddedEvent += ArPlaneAdded;

		ShowArModel(modelId ,niceModel);
		m_heroId = heroId;
	}
    public void CloseGame()
    {
        UnityARSessionNativeInterface.ARAnchorAddedEvent -= ArPlaneAdded;

        go.SetActive(false);
        ForceInputCtrl.ShowForceInputPanel(false);
		m_heroId = 0;

        isModelInBorn = false;
        modelBornTime = 0f;
    }

    //当应用被退出和进入的时候都会回调此方法
    //PC平台不会执行此方法
    public void OnApplicationPause(bool isPause)
    {
        // Returns early unless OpenGame has run at least once.
        if (!isInArGame)
        {
            return;
        }
        //APP退出
        if (isPause)
        {
            ShowText(StormLocalization.Get("resume_ar"));
        }
        else
        {
        }

    }

    //关闭AR
    public void close()
    {

        //释放资源
        if (arModelHit != null && arModelHit.hitTransform != null)
        {
            // Releases the model only once a placed transform exists; clearing hitTransform stops
            // ArModelHit from handling touches and lets ShowArModel load again.
            modelController.Release();
            arModelHit.hitTransform = null;
        }
        CloseGame();
    }

    //在AR场景中显示要点击放置的模型
    public void ShowArModel(int modelId, bool niceModel)
    {
        // Loads only when the id is positive and neither a model nor a placed transform exists, so
        // a repeat call while a model is up does nothing.
        if (modelId > 0 && modelController.modelObj == null && arModelHit.hitTransform == null)
        {
             ModelDisplayInfo info = DisplayModelManager.GetDisplayInfo(EmModelDisplayType.ArModelHit);
            //不在渲染队列中，因为ar直接用摄像机放置的
            modelController.shadername = string.Empty;
            modelController.isModelGray = false;
            modelController.LoadModel(modelId, info, niceModel, OnModelLoaded,true);
        }
    }

    private void OnModelLoaded(float time)
    {
        modelBornTime = time;
        // The collider is 100 by 200 by 100 and centred at y 100, so it spans local y 0 to 200;
        // after the 0.002 scale it is 0.4 units tall in the parent's space.
        BoxCollider col = modelController.modelObj.AddComponent<BoxCollider>();
         col.size = new Vector3(100,200 ,100);
        col.center = new Vector3(0, 100, 0);
        modelController.modelObj.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
        ParticleSystem[] emitter = modelController.modelObj.GetComponentsInChildren<ParticleSystem>();
        foreach(ParticleSystem p in emitter)
        {
            p.gameObject.SetActive(false);
        }

        Transform trans = modelController.modelObj.transform;
        if (arModelHit != null)
        {
        arModelHit.hitTransform = modelController.modelObj.gameObject.transform;
        // Parks the model far off until ArModelHit moves it to a hit point; setting hitTransform
        // here is what lets ArModelHit.Update start handling touches.
        arModelHit.hitTransform.position =  new Vector3(10000f,10000f,10000f);
        }
    }

    //播放模型的入场动画
    public void RePlayModelAnimation()
    {
        if (modelController.modelObj != null && arModelHit.hitTransform != null)
        {
            ModelDisplayInfo info = DisplayModelManager.GetDisplayInfo(EmModelDisplayType.ArModelHit);
            modelController.SetAnimaArray(info.animationArray);
			HeroSkillTemplateVO vo = HeroSkillTemplateVODataCenter.GetTemplateVO(m_heroId, true);
			if(vo != null)
			{
				AudioMgr.PlaySound(vo.chusheng);
			}

            hideText();
            isModelInBorn = true;
            // Cancels any pending ModelBornOver, so a repeat call restarts the timer instead of
            // letting an older one end it early.
            CancelInvoke();
            this.Invoke("ModelBornOver", modelBornTime);

        }

    }

    void ModelBornOver()
    {
        isModelInBorn = false;
    }

    void ArPlaneAdded(ARPlaneAnchor anchorData)
    {	
		Debug.Log("ArPlaneAdded");
        ShowText(StormLocalization.Get("hit_plane"));
    }

    void OnClick()
    {
        if (arClickEvent != null)
        {
            arClickEvent(Input.mousePosition);
        }
    }

    //显示提示文本
    public void ShowText(string content)
    {
        promptText.text = content;
        promptText.gameObject.SetActive(true);
    }

    //隐藏提示文本
    public void hideText()
    {
        promptText.gameObject.SetActive(false);
    }
    public void onTestClick()
    {
        RePlayModelAnimation();
    }
}
