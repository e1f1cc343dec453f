/*
 * Drives the pet upgrade screen. On open it requests pet data; ReceivePetData then copies the pet
 * ID and wish value from PetDataCenter, and InitData fills in the icons, name, power, stars,
 * model, countdown and the groups for the template's upgradeType. An upgrade goes through OnPetUp,
 * which sends a request and sets PetDataCenter.isWaitServer. The fly effects then chain into
 * SetSliderValue, whose animated mode LateUpdate plays over 0.25 seconds. When the bar reaches its
 * threshold, the advance effect plays and the success panel opens. Auto mode is a flag that Update
 * turns into repeated OnPetUp calls until OnItemRelease clears it.
 */
using System;
using UnityEngine;

public class PetPanel : UIPanelCtrlBase
{
	public UILabel petName;

	public UISprite petAdvanceLevel;

	public UILabel powerValue;

	public UISlider wishSlider;

	public UILabel wishValueLabel;

	public UIIconCtrl strengthenIconCtrl;

	public UIIconCtrl advanceIconCtrl;

	public UIIconCtrl advanceHaveIconCtrl;

	public PetStarQualityCtrl starCtrl;

	public UIParticleEffect wishEffect;

	public UIParticleEffect upEffect;

	public UIParticleEffect advanceEffect;

	public UIParticleEffect critEffect;

	public Transform effectEndPos;

	public Transform upEffectStartPos;

	public GameObject strengthenGroup;

	public GameObject advanceGroup;

	public GameObject fullLevelObj;

	public GameObject notFullLevelObj;

	public PetAttributesCtrl petAttrCtrl;

	public UILabel curWishTips;

	public UICountDownTimer emptyWishTimer;

	public GameObject luckTipGameObject;

	public Transform luckTipTargetTransform;

	public GameObject autoObj;

	public GameObject cancelAutoObj;

	public GameObject autoGroup;

	public UIButton3 advanceBtn;

	public UIButton3 autoAdvanceBtn;

	/// <summary>
	/// Set only from PetDataCenter when data arrives. The value 0 means no pet, and in that case
	/// InitData returns without touching the view.
	/// </summary>
	private int curPetID;

	/// <summary>
	/// This is the wish value captured when data arrives. EnsureQuit shows its warning before
	/// closing only when this value is above zero.
	/// </summary>
	private int openWishValue;

	private int curWishValue;

	private PetTemplateVO petVO;

	/// <summary>
	/// LateUpdate repeats this duration as the literal 0.25f, so changing the animation length
	/// means changing both places.
	/// </summary>
	private const float sliderFreq = 0.25f;

	/// <summary>
	/// LateUpdate adds deltaTime every frame even when no animation runs, which is why an animated
	/// SetSliderValue resets this to 0 before starting.
	/// </summary>
	private float sliderTimer;

	/// <summary>
	/// These are the bar positions as fractions of sliderTotalValue. For example, wish 30 to 60
	/// with a threshold of 120 gives 0.25 to 0.5.
	/// </summary>
	private float sliderStartValue;

	private float sliderEndValue;

	private float sliderTotalValue;

	/// <summary>
	/// Raw wish values shown in the label. An animStartValue of 0 makes LateUpdate request pet info
	/// again when the animation ends.
	/// </summary>
	private float animStartValue;

	private float animEndValue;

	private bool isUpdateSlider;

	/// <summary>
	/// This is the auto-advance flag. ShowRemainDiamondTip sets it and OnItemRelease clears it, and
	/// Update polls it every frame.
	/// </summary>
	private bool isItemPressed;

	private float preTriggerTime = 0f;

	private const float CLICK_ThRESHOLD = 0.2f;

	private const float TRIGGER_DURATION = 0.333f;

	/// <summary>
	/// Holds -1 until auto mode first starts; after that it holds the Time.time at which auto mode
	/// began.
	/// </summary>
	private float pressTime = -1f;

	/// <summary>
	/// This PlayerPrefs key holds a date string that EnsureQuit compares with the server date in
	/// yyyyMMdd form. Nothing in this class writes the key.
	/// </summary>
	private const string petPrefsKey = "PetPrefs";

	/// <summary>
	/// _OnOpen sets this instance and _OnClose leaves it in place.
	/// </summary>
	private static PetPanel instance;

	public static PetPanel Instance
	{
		get
		{
			return PetPanel.instance;
		}
	}

	/// <summary>
	/// The auto buttons start in their idle state. _OnClose removes the data callback using a new
	/// delegate for the same method, which C# treats as equal to the one registered here.
	/// </summary>
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		PetPanel.instance = this;
		this.autoObj.SetActive(true);
		this.cancelAutoObj.SetActive(false);
		PetCGMessage.CG_Show_Pet_Info(true);
		DynamicDataCenter.RequestData(EmDataType.BeastData, new DynamicDataCenter.DataReceiveDelegate(this.ReceivePetData), true);
	}

	private void ReceivePetData(params object[] objs)
	{
		this.curPetID = PetDataCenter.curPetID;
		this.openWishValue = PetDataCenter.openWishValue;
		this.InitData();
	}

	private void SetAttr()
	{
		this.petAttrCtrl.SetAttr(this.petVO);
	}

	private void InitData()
	{
		// With no pet ID there is nothing to show, and petVO stays as it was.
		if (this.curPetID == 0)
		{
			return;
		}
		this.petVO = PetTemplateVODataCenter.GetTemplateVO(this.curPetID, true);
		this.strengthenIconCtrl.SetInfo(this.petVO.starUpID, this.petVO.starUpType, this.petVO.starUpNum, null, true);
		this.advanceIconCtrl.SetInfo(this.petVO.advancedId, this.petVO.advancedType, this.petVO.advancedNum, null, true);
		this.advanceHaveIconCtrl.SetInfo(this.petVO.advancedId, this.petVO.advancedType, BagDataCenter.GetItemNumByID(this.petVO.advancedId), null, true);
		// Passing equal start and end values with isUpdate false sets the bar and label at once,
		// with no animation.
		this.SetSliderValue(this.openWishValue, this.openWishValue, false);
		this.petName.text = StormLocalization.Get(this.petVO.sacredNameID);
		this.powerValue.text = PetDataCenter.curPetPower.ToString();
		Vector3 localPosition = this.petAdvanceLevel.transform.localPosition;
		this.petAdvanceLevel.spriteName = MUtils.GetPetAdvanceSpriteName(this.petVO.sacredLv);
		this.petAdvanceLevel.MakePixelPerfect();
		// MakePixelPerfect first sizes the sprite to its image. The sprite is then placed 40 units
		// below the bottom of the name label, keeping its x and z. For example, a name label at y
		// 100 with height 30 puts the sprite at y 30.
		this.petAdvanceLevel.transform.localPosition = new Vector3(localPosition.x, this.petName.transform.localPosition.y - this.petName.height - 40f, localPosition.z);
		DisplayModelManager.ShowModel(this.petVO.model, true, EmModelDisplayType.PetModelDisplayInfo, null, false, 0, true);
		// This scans for the first template with the same sacredLv whose upgradeType is not 1, and
		// uses its sacredStar as the number of star slots. Both counts are reduced by 1 before
		// SetStar. If no template matches, the stars are left as they were.
		for (int i = 0; i < PetTemplateVODataCenter.instance.array.Length; i++)
		{
			PetTemplateVO petTemplateVO = PetTemplateVODataCenter.instance.array[i];
			if (this.petVO.sacredLv == petTemplateVO.sacredLv && petTemplateVO.upgradeType != 1)
			{
				this.starCtrl.SetStar(this.petVO.sacredStar - 1, petTemplateVO.sacredStar - 1);
				break;
			}
		}
		// The countdown uses the template for the current unreal form, not petVO. Remaining time
		// is lastTime + cleaningTime - server time; for example, 1000 + 3600 - 4000 gives 600.
		PetTemplateVO petTempVO = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
		long timeLeft = PetDataCenter.lastTime + petTempVO.cleaningTime - SystemDataCenter.GetServerTime();
		// The timer shows only while time remains and the pet is not at upgradeType 0.
		if (timeLeft > 0L && petTempVO.upgradeType != 0)
		{
			this.emptyWishTimer.gameObject.SetActive(true);
			this.emptyWishTimer.enabled = true;
			this.emptyWishTimer.StartCountDown(timeLeft, base.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime, 0L, null);
			this.emptyWishTimer.SetShowTimeFunc(new UICountDownTimer.ShowTimeFunc(this.SetCountDownTimer));
		}
		else
		{
			this.emptyWishTimer.gameObject.SetActive(false);
		}
		// upgradeType 1 shows the strengthen group and 2 shows the advance group. At 0 the
		// full-level view shows, and the auto controls and effect end marker are hidden.
		this.strengthenGroup.SetActive(this.petVO.upgradeType == 1);
		this.advanceGroup.SetActive(this.petVO.upgradeType == 2);
		this.fullLevelObj.SetActive(this.petVO.upgradeType == 0);
		this.notFullLevelObj.SetActive(this.petVO.upgradeType != 0);
		this.autoGroup.gameObject.SetActive(this.petVO.upgradeType != 0);
		this.effectEndPos.gameObject.SetActive(this.petVO.upgradeType != 0);
		this.SetAttr();
	}

	/// <summary>
	/// The label reads the remaining time as hours, minutes and seconds, followed by a localized
	/// suffix.
	/// </summary>
	private void SetCountDownTimer(long timer, UILabel label)
	{
		label.text = MUtils.GetHourMinuteSecondString(timer) + StormLocalization.Get("PetPanel_tip02");
	}

	protected override void _OnPause()
	{
		base._OnPause();
		// Stops auto mode so that Update does not keep sending upgrade requests while another
		// panel covers this one.
		this.OnItemRelease();
		this.emptyWishTimer.enabled = false;
		DisplayModelManager.Release();
	}

	protected override void _OnResume()
	{
		base._OnResume();
		this.emptyWishTimer.enabled = true;
		// petVO is null if no data has arrived yet, or if the pet ID was 0 when data arrived.
		if (this.petVO != null)
		{
			DisplayModelManager.ShowModel(this.petVO.model, true, EmModelDisplayType.PetModelDisplayInfo, null, false, 0, true);
			this.advanceHaveIconCtrl.SetInfo(this.petVO.advancedId, this.petVO.advancedType, BagDataCenter.GetItemNumByID(this.petVO.advancedId), null, true);
		}
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, new DynamicDataCenter.DataReceiveDelegate(this.ReceivePetData));
		DisplayModelManager.Release();
	}

	/// <summary>
	/// Ends auto mode first, then closes the panel. When the wish value is above zero and the
	/// stored date is empty or differs from today's server date, it opens a prompt with the
	/// remaining clear time instead. The panel then closes only when that prompt runs its click
	/// callback.
	/// </summary>
	public void EnsureQuit()
	{
		this.OnItemRelease();
		string @string = PlayerPrefs.GetString("PetPrefs");
		if (this.openWishValue > 0)
		{
			if (@string == string.Empty || @string != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd"))
			{
				PetTemplateVO petTempVO = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
				long timer = PetDataCenter.lastTime + petTempVO.cleaningTime - SystemDataCenter.GetServerTime();
				UILogPromptPanel uILogPromptPanel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", new object[]
				{
					timer,
					EMPTYPROMPTTYPE.PetTip
				}) as UILogPromptPanel;
				uILogPromptPanel.SetClickFunc(delegate
				{
					base.CloseClick(null);
				}, null);
			}
			else
			{
				base.CloseClick(null);
			}
		}
		else
		{
			base.CloseClick(null);
		}
	}

	private void Update()
	{
		// A worked trace: auto mode starts at t=10, which sets preTriggerTime to 10. The first
		// OnPetUp comes at t≥10.333 and the next at t≥10.666. The 0.2 check is already met by
		// then, because 0.333 is larger.
		if (this.isItemPressed && Time.time - this.pressTime > 0.2f && Time.time - this.preTriggerTime >= 0.333f)
		{
			this.OnPetUp();
			this.preTriggerTime = Time.time;
		}
	}

	private void LateUpdate()
	{
		this.sliderTimer += Time.deltaTime;
		if (this.isUpdateSlider)
		{
			// On the frame the time runs out, the bar and label snap to the exact end values, so
			// any overshoot of the timer does not show.
			if (this.sliderTimer > 0.25f)
			{
				this.isUpdateSlider = false;
				this.wishSlider.value = this.sliderEndValue;
				this.wishValueLabel.text = this.animEndValue + "/" + this.sliderTotalValue;
				// Reaching the threshold plays the advance effect, and the effect's end callback
				// runs AdvanceSuccess.
				if (this.animEndValue >= this.sliderTotalValue)
				{
					this.advanceEffect.Play(0.5f, new CommonDefine.voidfunc(this.AdvanceSuccess));
				}
				if (this.animStartValue == 0f)
				{
					PetCGMessage.CG_Show_Pet_Info(true);
				}
			}
			else
			{
				// Both values are linear interpolations. For example, bar 0.25 to 0.5 at timer
				// 0.125 gives 0.375. Wish 30 to 60 gives a label of 45, truncated to an int and
				// shown without the "/total" part.
				this.wishSlider.value = this.sliderStartValue + (this.sliderEndValue - this.sliderStartValue) * this.sliderTimer / 0.25f;
				this.wishValueLabel.text = (int)(this.animStartValue + (this.animEndValue - this.animStartValue) * this.sliderTimer / 0.25f) + string.Empty;
				this.SetCurWishTip(this.wishSlider.value);
			}
		}
	}

	/// <summary>
	/// The success panel opens unless an instance of it is already active, so a repeated completion
	/// does not open it a second time.
	/// </summary>
	private void AdvanceSuccess()
	{
		this.OnItemRelease();
		UIPanelCtrlBase uIPanelCtrlBase = UIPanelManagerLocal.instance.TryGetPanel("City/PetUpSuccessPanel");
		if (uIPanelCtrlBase != null)
		{
			if (!uIPanelCtrlBase.isUIActive)
			{
				UIPanelManagerLocal.instance.OpenPanel("City/PetUpSuccessPanel", new object[]
				{
					PetUpSuccessType.PetAdvance
				});
			}
		}
		else
		{
			UIPanelManagerLocal.instance.OpenPanel("City/PetUpSuccessPanel", new object[]
			{
				PetUpSuccessType.PetAdvance
			});
		}
	}

	/// <summary>
	/// petVO is re-read on every call, so the threshold follows curPetID. The division is in float,
	/// so a threshold of 0 gives infinite or NaN fractions rather than throwing.
	/// </summary>
	public void SetSliderValue(float startValue, float endValue, bool isUpdate = false)
	{
		this.petVO = PetTemplateVODataCenter.GetTemplateVO(this.curPetID, true);
		this.sliderTotalValue = this.petVO.thresholdValueOfBlessing;
		this.animStartValue = startValue;
		this.animEndValue = endValue;
		this.sliderStartValue = startValue / this.sliderTotalValue;
		this.sliderEndValue = endValue / this.sliderTotalValue;
		this.wishValueLabel.text = startValue + "/" + this.sliderTotalValue;
		this.advanceHaveIconCtrl.SetInfo(this.petVO.advancedId, this.petVO.advancedType, BagDataCenter.GetItemNumByID(this.petVO.advancedId), null, true);
		if (isUpdate)
		{
			this.isUpdateSlider = true;
			this.sliderTimer = 0f;
		}
		else
		{
			this.wishSlider.value = endValue / this.sliderTotalValue;
			this.SetCurWishTip(this.wishSlider.value);
		}
	}

	private void SetCurWishTip(float tempValue)
	{
		this.curWishTips.text = PetDataCenter.GetCurrentPetTips(tempValue);
	}

	public void SetUpEffectFly()
	{
		this.upEffect.Play(0.2f, new CommonDefine.voidfunc(this.SetUpEffectStop));
		// The effect starts at upEffectStartPos offset by its parent's local position, then tweens
		// to effectEndPos over 0.2 seconds.
		this.upEffect.transform.localPosition = this.upEffectStartPos.localPosition + this.upEffectStartPos.parent.localPosition;
		TweenPosition.Begin(this.upEffect.gameObject, 0.2f, this.effectEndPos.localPosition);
	}

	private void SetUpEffectStop()
	{
		if (PetDataCenter.critNum > 0)
		{
			this.OnLuckDouble(PetDataCenter.critNum);
		}
		// The bar animates from the server's start value to the new open wish value, so LateUpdate
		// can trigger the advance effect when it reaches the threshold.
		this.SetSliderValue(PetDataCenter.sliderStartWishValue, PetDataCenter.openWishValue, true);
	}

	public void SetWishEffectFly()
	{
		if (DisplayModelManager.instance.heroLevelUpEffect != null)
		{
			DisplayModelManager.instance.heroLevelUpEffect.Play();
		}
		this.wishEffect.Play(0.2f, new CommonDefine.voidfunc(this.SetWishEffectStop));
		TweenPosition.Begin(this.wishEffect.gameObject, 0.5f, this.effectEndPos.localPosition);
	}

	private void SetWishEffectStop()
	{
		PetTemplateVO templateVO = PetTemplateVODataCenter.GetTemplateVO(this.curPetID, true);
		// Above 9 stars there is no new star to animate, so only pet info is requested. Otherwise
		// the star at index sacredStar - 1 pops in, and then the bar animates from 0. That start
		// of 0 makes LateUpdate request pet info when the animation ends.
		if (templateVO.sacredStar > 9)
		{
			PetCGMessage.CG_Show_Pet_Info(true);
		}
		else
		{
			this.starCtrl.SetNewStar(templateVO.sacredStar - 1, delegate
			{
				this.SetSliderValue(0f, PetDataCenter.curWishValue, true);
			});
		}
	}

	/// <summary>
	/// Does nothing while a request is pending. If materials are short, it opens the material
	/// source panel and stops auto mode. Otherwise it sends the request and sets the wait flag,
	/// which this class never clears.
	/// </summary>
	public void OnPetUp()
	{
		if (!PetDataCenter.isWaitServer)
		{
			int itemNumByID = BagDataCenter.GetItemNumByID(this.petVO.advancedId);
			if (itemNumByID < this.petVO.advancedNum)
			{
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[]
				{
					this.petVO.advancedId,
					EItemType.NormalItem
				});
				this.OnItemRelease();
				return;
			}
			PetCGMessage.CG_Pet_Up(false);
			PetDataCenter.isWaitServer = true;
		}
	}

	public void OnAdvanceClick()
	{
		this.OnPetUp();
	}

	public void OnItemPress()
	{
		// Auto mode begins only when the notice invokes ShowRemainDiamondTip, not on the press
		// itself.
		MUtils.ShowNotice(StormLocalization.Get("PetAutoUpTip"), new Action(this.ShowRemainDiamondTip), null, LogPanelType.type_01, false, string.Empty);
	}

	private void ShowRemainDiamondTip()
	{
		this.isItemPressed = true;
		this.pressTime = Time.time;
		// Setting both times to now makes the first automatic upgrade come 0.333 seconds later,
		// not on the next frame.
		this.preTriggerTime = this.pressTime;
		this.autoObj.SetActive(false);
		this.cancelAutoObj.SetActive(true);
		this.advanceBtn.isEnabled = false;
	}

	public void OnItemRelease()
	{
		this.isItemPressed = false;
		this.autoObj.SetActive(true);
		this.cancelAutoObj.SetActive(false);
		// This restores the idle button state that ShowRemainDiamondTip changed. It is also called
		// from pause, quit, failed material checks and advance success.
		this.advanceBtn.isEnabled = true;
	}

	public void OnUnreal()
	{
		// The unreal panel opens only when its list has entries; otherwise a localized tip pops up
		// instead.
		if (PetUnrealPanel.SetUnrealList().Count > 0)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/PetUnrealPanel", new object[0]);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("pet_Unreal_NotOpen"), true, "ffffff");
		}
	}

	public void OnHelpBtnClicked()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[]
		{
			StormLocalization.Get("GodBeast_Help")
		});
	}

	public void OnLuckDouble(int tempStrike)
	{
		// Each call creates a new copy of the tip under this panel at unit scale, and this method
		// does not destroy it. Stopping the crit effect before playing it restarts it even if it
		// is still running.
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.luckTipGameObject);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		UIEquipEnhanceSuccessTips component = gameObject.GetComponent<UIEquipEnhanceSuccessTips>();
		component.ShowTips(tempStrike + StormLocalization.Get("Pet_CritNum"), this.luckTipTargetTransform);
		this.critEffect.Stop(false);
		this.critEffect.Play();
	}
}
