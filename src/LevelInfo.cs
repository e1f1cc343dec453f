#if UNITY_EDITOR
#endif

using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour {
    public static LevelInfo instance;

    public Transform effectRoot;

    public Transform dynamicRoot;

    public Transform heroRoot;

    public Transform enemyRoot;

    public float zoomUpperLimit = 2;
    public float zoomLowerLimit = 1;

    public List<SceneLayerData> sceneLayerList;

    [HideInInspector]
    public NpcMark npcMark;

    [HideInInspector]
    public List<BackgroundMark> backGroundMarkList = new List<BackgroundMark>();

    [HideInInspector]
    public List<EndPointMark> endMarkList = new List<EndPointMark>();

    [HideInInspector]
    public List<InteractiveMark> interactiveList = new List<InteractiveMark>();

    [HideInInspector]
    public List<DecorationMark> decorationList = new List<DecorationMark>();

    [HideInInspector]
    public List<RoadMapMark> roadMapMarkList = new List<RoadMapMark>();

    [HideInInspector]
    public List<BoxMark> boxMarkList = new List<BoxMark>();

    [HideInInspector]
    public List<TowerMark> towerMarkList = new List<TowerMark>();

    [HideInInspector]
    public List<FunctionNpcMark> funcNpcMarkList = new List<FunctionNpcMark>();

    [HideInInspector]
    public List<TriggerMark> triggerMarkList = new List<TriggerMark>();

    [HideInInspector]
    public List<AnimBackgroundMark> animBackGroundMarkList = new List<AnimBackgroundMark>();

    [HideInInspector]
    public List<AnimObjectMark> animObjectMarkList = new List<AnimObjectMark>();

    [HideInInspector]
    public List<PathEntranceMark> pathEntranceMarkList = new List<PathEntranceMark>();

    /// <summary>
    /// 背景尺寸（默认为无限大）
    /// </summary>
	public Vector2 backgroundSize;
    public IrregularObject[] buildingArray;

    public SceneUIPosMark[] sceneUIPosMarkArray;

    public static LevelInfo GetInstance()
    {
        return instance;
    }

    public static Transform GetEffectRoot()
    {
        if (instance != null)
        {
            return instance.effectRoot;
        }
        return null;
    }

    void Awake()
    {
        instance = this;

        if (dynamicRoot == null)
        {
            dynamicRoot = this.transform;
        }

        if (effectRoot == null)
        {
            effectRoot = this.transform;
        }

        if (enemyRoot == null)
        {
            enemyRoot = this.transform;
        }

        if (heroRoot == null)
        {
            heroRoot = this.transform;
        }
    }
    void OnDestroy()
    {
        Release();

        instance = null;
    }

    void Start()
    {
        SpareInstance();
    }

    /// <summary>
    /// 初始化不占用内存的东西
    /// </summary>
	void SpareInstance()
    {
        if (dynamicRoot == null)
        {
            return;
        }

        if (sceneLayerList != null)
        {
            foreach (SceneLayerData data in sceneLayerList)
            {
                if (data.layer == null)
                {
                    continue;
                }

                data.initialLayerPos = data.layer.position;
            }
        }
    }

    public IrregularObject GetBuildingByFunctionID(int functionID)
    {
        if (buildingArray != null)
        {
            foreach (IrregularObject obj in buildingArray)
            {
                if (obj.functionID == functionID)
                {
                    return obj;
                }
            }
        }
        return null;
    }

    public IrregularObject GetBuildingByBuildingName(EmBuildingName buildingName)
    {
        if (buildingArray != null)
        {
            foreach (IrregularObject obj in buildingArray)
            {
                if (obj.buldingName == buildingName)
                {
                    return obj;
                }
            }
        }
        return null;
    }
    public SceneUIPosMark GetSceneUIPosMark(int markId)
    {
        for (int i = 0; i < sceneUIPosMarkArray.Length; i++)
        {
            if (sceneUIPosMarkArray[i].id == markId)
            {
                return sceneUIPosMarkArray[i];
            }
        }
        return null;
    }

    public void InitMark()
    {
        InstanceMark[] marks = GetComponentsInChildren<InstanceMark>(true);

        foreach (InstanceMark mark in marks)
        {
            if (mark != null)
            {
                if (typeof(TowerMark) == mark.GetType())
                {
                    towerMarkList.Add(mark as TowerMark);
                }
                else if (typeof(NpcMark) == mark.GetType())
                {
                    npcMark = mark as NpcMark;
                }
                else if (typeof(InteractiveMark) == mark.GetType())
                {
                    interactiveList.Add(mark as InteractiveMark);
                }
                else if (typeof(BackgroundMark) == mark.GetType())
                {
                    backGroundMarkList.Add(mark as BackgroundMark);
                }
                else if (typeof(DecorationMark) == mark.GetType())
                {
                    decorationList.Add(mark as DecorationMark);
                }
                else if (typeof(EndPointMark) == mark.GetType())
                {
                    endMarkList.Add(mark as EndPointMark);
                }
                else if (typeof(RoadMapMark) == mark.GetType())
                {
                    roadMapMarkList.Add(mark as RoadMapMark);
                }
                else if (typeof(BoxMark) == mark.GetType())
                {
                    mark.id = 0;
                    boxMarkList.Add(mark as BoxMark);
                }
                else if (typeof(FunctionNpcMark) == mark.GetType())
                {
                    funcNpcMarkList.Add(mark as FunctionNpcMark);
                }
                else if (typeof(TriggerMark) == mark.GetType())
                {
                    triggerMarkList.Add(mark as TriggerMark);
                }
                else if (typeof(AnimBackgroundMark) == mark.GetType())
                {
                    animBackGroundMarkList.Add(mark as AnimBackgroundMark);
                }
                else if (typeof(AnimObjectMark) == mark.GetType())
                {
                    animObjectMarkList.Add(mark as AnimObjectMark);
                }
                else if (typeof(PathEntranceMark) == mark.GetType())
                {
                    pathEntranceMarkList.Add(mark as PathEntranceMark);
                }
            }
        }
    }
    public void Release()
    {
        for (int i = 0; i < interactiveList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(interactiveList[i]);
        }
        interactiveList.Clear();

        for (int i = 0; i < decorationList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(decorationList[i]);
        }
        decorationList.Clear();

        for (int i = 0; i < roadMapMarkList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(roadMapMarkList[i]);
        }
        roadMapMarkList.Clear();

        for (int i = 0; i < backGroundMarkList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(backGroundMarkList[i]);
        }
        backGroundMarkList.Clear();


        for (int i = 0; i < animBackGroundMarkList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(animBackGroundMarkList[i]);
        }
        animBackGroundMarkList.Clear();

        for (int i = 0; i < animObjectMarkList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(animObjectMarkList[i]);
        }
        animObjectMarkList.Clear();

        npcMark = null;

        //towerMarkList中资源在人物破坏时已经删除
        towerMarkList.Clear();
        endMarkList.Clear();
        boxMarkList.Clear();
        funcNpcMarkList.Clear();
        triggerMarkList.Clear();

        for (int i = 0; i < pathEntranceMarkList.Count; ++i)
        {
           pathEntranceMarkList[i].ReleaseMark();
           
        }
      
        pathEntranceMarkList.Clear();
       
    }

    public void BeginLoadMarkAssets()
    {
        for (int i = 0; i < backGroundMarkList.Count; i++)
        {
            BackgroundMark mark = backGroundMarkList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceBackgroundMarks);
            }
        }

        for (int i = 0; i < animBackGroundMarkList.Count; i++)
        {
            AnimBackgroundMark mark = animBackGroundMarkList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceBackgroundMarks);
            }
        }

        for (int i = 0; i < animObjectMarkList.Count; i++)
        {
            AnimObjectMark mark = animObjectMarkList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceBackgroundMarks);
            }
        }

        for (int i = 0; i < interactiveList.Count; i++)
        {
            InteractiveMark mark = interactiveList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceInteractiveMarks);
            }

        }

        for (int i = 0; i < decorationList.Count; i++)
        {
            DecorationMark mark = decorationList[i];
            if (InstanceMarkManager.GetInstance().GetDecorationAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceDecorationMarks);
            }
        }

        for (int i = 0; i < roadMapMarkList.Count; ++i)
        {
            RoadMapMark mark = roadMapMarkList[i];

            InstanceRoadMapMarks(mark);
        }

    }
    public virtual void InstanceBackgroundMarks(InstanceMark mark)
    {
        if (null != mark)
        {
            InstanceMark(mark);
        }
    }
    public void InstanceInteractiveMarks(InstanceMark mark)
    {
        if (mark != null)
        {
            GameObject iObj = InstanceMark(mark);
            InteractiveAI IAI = iObj.AddComponent<InteractiveAI>();
            IAI.Init(mark.id);
        }
    }

    public GameObject InstanceMark(InstanceMark mark)
    {
        if (AssetBundleLoader.assets.ContainsKey(mark.mainAsset))
        {
            UnityEngine.Object res = AssetBundleLoader.assets[mark.mainAsset];
            GameObject obj = Instantiate(res, mark.transform.position, mark.transform.rotation) as GameObject;
            obj.transform.parent = mark.transform;
            obj.transform.localScale = Vector3.one;
            obj.layer = mark.gameObject.layer;
            obj.SetActive(mark.isDefaultShow);

            mark.isLoaded = true;
            mark.resObj = obj;
            return obj;
        }
        else
        {
            Debug.LogError(mark.gameObject.name + " assets not ContainsKey " + mark.mainAsset);
            return null;
        }
    }
    public void InstanceDecorationMarks(InstanceMark mark)
    {
        DecorationMark decorationMark = mark as DecorationMark;

        InstanceDecoMark(decorationMark);
        decorationMark.SetRenderQueue();
    }
    public GameObject InstanceDecoMark(InstanceMark mark)
    {
        if (mark != null)
        {
            if (AssetBundleLoader.assets.ContainsKey(mark.mainAsset))
            {
                Vector3 markScale = mark.transform.localScale;
                mark.transform.localScale = Vector3.one;

                UnityEngine.Object res = AssetBundleLoader.assets[mark.mainAsset];
                GameObject obj = Instantiate(res, mark.transform.position, mark.transform.rotation) as GameObject;
                obj.transform.parent = mark.transform;
                mark.transform.localScale = markScale;
                obj.layer = mark.gameObject.layer;
                obj.SetActive(mark.isDefaultShow);

                mark.isLoaded = true;
                mark.resObj = obj;
                return obj;
            }
            else
            {
                Debug.LogError(mark.gameObject.name + " assets not ContainsKey " + mark.mainAsset);
            }
        }
        else
        {
            Debug.LogError("mark is Null");
        }
        return null;
    }
    public void InstanceRoadMapMarks(RoadMapMark mark)
    {
        mark.InitMesh();
        mark.SetRenderQueue();
    }
    public TowerMark GetTowerMark(int id)
    {
        foreach (TowerMark mark in towerMarkList)
        {
            if (mark.id == id)
            {
                return mark;
            }
        }
        return null;
    }
    public void ShowDefaultHideObjects()
    {
        for (int i = 0; i < animObjectMarkList.Count; ++i)
        {
            if (!animObjectMarkList[i].isDefaultShow)
            {
                animObjectMarkList[i].resObj.SetActive(true);
            }
        }
    }
}
