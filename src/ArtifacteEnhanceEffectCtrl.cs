using UnityEngine;

/// <summary>
/// Auto-enhance toggle: while it is on, UseItem fires at a rising rate.
/// </summary>
public class ArtifacteEnhanceEffectCtrl : MonoBehaviour
{
	/// <summary>
	/// 界面移动 道具按钮移动粒子特效 点击强化  点击强化按钮  自動强化按钮  [0,1]
	/// </summary>
	public MoveToTargetAnimation anima;
	public UIParticleEffect itemMoveEffect;

	public UILabel lblAutoStrength;

	/// <summary>
	/// With a threshold of 0, the repeat starts on the first frame after the press.
	/// </summary>
	public const float CLICK_ThRESHOLD = 0f;                                    //道具连续使用的间隔时间
	public const float TRIGGER_DURATION = 0.6f;                                    //道具连续使用的间隔时间
	public const float Accelerator_Speed = 0.03f;                               //增加连续单击使用道具速度
	public const float TRIGGER_DURATION_BOTTOM = 0.3f;                                    //道具连续使用的间隔时间

	private bool isItemPressed;                                                 //是否按住按钮
	private float preTriggerTime;                                               //上次使用道具的触发时间
	private int slowTime = 0;

	private float pressTime = -1;

	/// <summary>
	/// 自动强化按言语
	/// </summary>
	private void Start()
	{
		if (lblAutoStrength != null)
		{
			lblAutoStrength.text = StormLocalization.Get("Artifact_Auto_Enhance");
		}
	}

	void Update()
	{
		if (isItemPressed && Time.time - pressTime > CLICK_ThRESHOLD)
		{
			//约定时间内触发使用道具
			if (Time.time - preTriggerTime >= (TRIGGER_DURATION - slowTime * Accelerator_Speed > TRIGGER_DURATION_BOTTOM ? TRIGGER_DURATION - slowTime * Accelerator_Speed : TRIGGER_DURATION_BOTTOM))
			{
				slowTime ++;
				UseItem(true);
				preTriggerTime = Time.time;
			}
		}
	}

	/// <summary>
	/// This is used when string auto enhance.
	/// </summary>
	/// <param name="isAuto">If set to <c>true</c> is auto.</param>
	public void UseItem(bool isAuto = false)
	{
	}

	/// <summary>
	/// Breaks the adding.
	/// 结束自动强化
	/// </summary>
	public void BreakAdding()
	{
		isItemPressed = false;
	}

	/// <summary>
	/// 开始自动强化 or 停止自动强化
	/// </summary>
	public void OnBtnClicked()
	{
		if (isItemPressed)
		{
			OnItemRelease();
		}
		else
		{
			OnItemPress();
		}
	}

	/// <summary>
	/// 开始自动强化
	/// </summary>
	public void OnItemPress()
	{
		// The timer resets on each press, so every new run starts at the slow 0.6 s pace.
		isItemPressed = true;
		if (lblAutoStrength != null)
		{
			lblAutoStrength.text = StormLocalization.Get("Artifact_Stop_Auto_Enhance");
		}
		slowTime = 0;
		pressTime = Time.time;
		preTriggerTime = pressTime;
	}

	/// <summary>
	/// 结束自动强化
	/// </summary>
	public void OnItemRelease()
	{
		isItemPressed = false;
		if (lblAutoStrength != null)
		{
			lblAutoStrength.text = StormLocalization.Get("Artifact_Auto_Enhance");
		}
	}
}
