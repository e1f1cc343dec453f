/*
 * Groups model display settings: a component holding one ModelDisplayInfo per display context, the
 * ModelAnimation entry type, and preset animation sequences. DisplayModelController reads
 * modelScale, modelRotate and animationArray from the chosen ModelDisplayInfo, and its Update
 * plays the animationArray entries in order, using each entry's time and isOnce.
 */
using System;
using UnityEngine;

public class DisplayModelDisplayInfo : MonoBehaviour 
{
	public ModelDisplayInfo heroPanelHeroDisplayInfo;	//角色界面英雄显示
	public ModelDisplayInfo formationHeroDisplayInfo;	//布阵界面 英雄显示信息
	public ModelDisplayInfo petModelDisplayInfo;		//宠物显示信息
	public ModelDisplayInfo recruitModelDisplayInfo; 	//招募界面人物显示信息
	public ModelDisplayInfo worldBossModelDisplayInfo;  //世界BOSS界面
	public ModelDisplayInfo limitRecruitHeroDisplayInfo; //限时招募人物显示信息
	public ModelDisplayInfo monsterModelDisplayInfo;     //怪物模型显示信息
	public ModelDisplayInfo armyBossModelDisplayInfo;   //新军团EMP模型显示信息
	public ModelDisplayInfo competitionDisplayInfoTop1;    //军团战英雄排名1电影摄像机展现
	public ModelDisplayInfo competitionDisplayInfoTop2;    //军团战英雄排名2电影摄像机展现
	public ModelDisplayInfo competitionDisplayInfoTop3;    //军团战英雄排名3电影摄像机展现
	public ModelDisplayInfo haremDisplayInfo;           //后宫模型展示
	public ModelDisplayInfo loginLvBuDisplayInfo;          //登录界面吕布
	public ModelDisplayInfo normalArtifactInfo;       //武器模型
	public ModelDisplayInfo upLeftArtifactInfo;       //武器模型
	public ModelDisplayInfo upRightArtifactInfo;       //武器模型
	public ModelDisplayInfo inheritanceRightArtifactInfo; //武器模型
	public ModelDisplayInfo chaoBelles;				  //过场样板
	public ModelDisplayInfo hitPlannner;     //寻访日记主题黄巾贼
	public ModelDisplayInfo heroSubstitution1;		//替身漂移的英雄变化
	public ModelDisplayInfo heroSubstitution2;		//替身漂移的英雄变化
	public ModelDisplayInfo heroSubstitutionShiTai1;	//替身漂移的时太复制模型
	public ModelDisplayInfo heroSubstitutionShiTai2;	//替身漂移的时太复制模型
	public ModelDisplayInfo heroDirectionRecruit;    //定向招募
	public ModelDisplayInfo heroRecruitPanel;		//新招募面板展示
	public ModelDisplayInfo fbGuajiDisplayInfo;           // 新封宝挂机人物显示
	public ModelDisplayInfo arModel;						//四保鸟模型显示配置
}


/// <summary>
/// One step of a display sequence. A time of 0 plays the clip once for its length; otherwise it
/// loops for time seconds. When the first entry has isOnce set, the sequence wraps to index 1.
/// </summary>
public struct ModelAnimation
{
	/// <summary>
	/// 动作名字
	/// </summary>
	public string animtion;
	
	/// <summary>
	/// 动作播放时间
	/// </summary>
	public int time;
	
	/// <summary>
	/// 动作是否仅播放一次
	/// </summary>
	public bool isOnce;

	public ModelAnimation(AniType emName, int time, bool isOnce = false)
	{
		// The enum name is stored as a string because clips are looked up on the Animation by
		// name.
		this.animtion = emName.ToString();
		this.time = time;
		this.isOnce = isOnce;
	}
}

[Serializable]
public class ModelDisplayInfo
{
	public EmModelDisplayType displayType;		//模型展示类型
	public string bgName;	//背景资源名字
	public Vector3 bgSize;	//背景大小
	public Vector3 bgPos;		//背景位置
	public string bgEffectName;	//背景特效资源名字
	public bool enableLight = false;	//开启灯光
	
	public bool cameraRenderToTexture;	//是否开启RenderTexture
	public bool cameraOrthographic;		//相机正投影
	public float cameraOrthographicSize;	//相机正投影的范围
	public float cameraFieldOfView;	//相机准投影设置角度
	
	public bool interCameraPos = false;	//cameraPos是否区分4/3
	public Vector3 cameraPos;		//相机位置
	public Vector3 cameraPos4_3;	//相机位置*4/3
	public Vector3 cameraRotation;		//相机角度

	public bool cameraSplitBg = false;	//相机分屏
	public Rect cameraMainCameraRect;

	public bool isShowModelCtrl1 = false;

	public Vector3 modelPosition;		//模型位置
	public Vector3 modelPosition4_3;		//模型位置*4/3

	public bool interModelPos = false;	//modelPosition是否区分4/3

	[HideInInspector]
	public ModelAnimation[] animationArray;		//动作数组
	public EmModelAnimationOrder animationOrder;
	public Vector3 modelRotate;		//模型角度
	public Vector3 modelScale = Vector3.one;		//模型大小

	//战斗舞台
	public bool showStage;			//是否显示战斗舞台

	public bool interStagePos = false;	//StagePos是否区分4/3
	public Vector3 stagePos;		//战斗舞台的位置
	public Vector3 stagePos4_3;		//战斗舞台的位置*4/3
	public Vector3 stageScale;		//战斗舞台的大小
	public Vector3 stageScale4_3;		//战斗舞台的大小4/3

	public string stageResName;		//战斗舞台资源名字

	/// <summary>
	/// Writes into the shared monster display info on DisplayModelManager.instance, so every later
	/// monster display uses it. tempPosY 100 gives modelPosition.y 3, x and z are kept, and the
	/// size is applied on all three axes.
	/// </summary>
	public static void SetMonsterInfo(float tempPosY, float tempRotateY, float tempSize)
	{
		DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelPosition.y = tempPosY - 97;

		DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelRotate = new Vector3(0, tempRotateY, 0);

		DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelScale = new Vector3(tempSize, tempSize, tempSize);
	}

	/// <summary>
	/// The one-shot ChuSheng01 plays first, then the two 4-second loops alternate without returning
	/// to it.
	/// </summary>
	public static ModelAnimation[] animationArrayA = new ModelAnimation[]
	{
		new ModelAnimation(AniType.ChuSheng01,0,true),
		new ModelAnimation(AniType.DaiJi01,4,false),
		
		new ModelAnimation(AniType.ZhanDouDaiJi01,4,false),
	};
	/// <summary>
	/// Its single entry wraps to index 0, so DaiJi01 is played again every 4 seconds.
	/// </summary>
	public static ModelAnimation[] animationArrayB = new ModelAnimation[]
	{
		new ModelAnimation(AniType.DaiJi01,4,false),
	};

	/// <summary>
	/// DaiJi01 loops for 4 seconds, then ZhanDouDaiJi01 plays once for its clip length before the
	/// sequence wraps to index 0.
	/// </summary>
	public static ModelAnimation[] animationArrayC = new ModelAnimation[]
	{
		new ModelAnimation(AniType.DaiJi01,4,false),
		
		new ModelAnimation(AniType.ZhanDouDaiJi01,0,false),
	};
	/// <summary>
	/// Both entries play once for their clip lengths and alternate; the first is not isOnce, so
	/// wrapping returns to index 0.
	/// </summary>
	public static ModelAnimation[] animationArrayD = new ModelAnimation[]
	{
		new ModelAnimation(AniType.ZhanDouDaiJi01, 0, false), 
		new ModelAnimation(AniType.GongJi01, 0, false), 
	};
}
