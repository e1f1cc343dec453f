/*
 * Shows the hero's level, experience progress and current stats, and sends the level-up request
 * that draws on the role's shared experience pool. SetData caches the current experience, the
 * experience needed for this level and whether the hero has reached the role's level.
 * OnLevelUpBtnClicked relies on those cached values, and OnRoleExpPoolChanged prints the needed
 * amount against the pool. OnHeroLevelUp plays effects and sound only for the hero this page
 * shows.
 */
using UnityEngine;

public class HeroInfoPanelStrengthenPage : MonoBehaviour
{
	public UILabel labelLevel;			//英雄等级
	public UILabel labelExp;			//经验文本
	public WaterSphere expSphere;		//水球，用以显示经验进度
	public UILabel expValue;  //进度条经验值
	public UILabel labelAttackCur;			//英雄当前攻击力
	public UILabel labelHpCur;				//英雄当前血量
	public UILabel labelPhyDefCur;			//英雄当前物防值
	public UILabel labelMagDefCur;			//英雄当前魔防值
	
	public UILabel labelAttackGrowth;		//英雄攻击力增长值
	public UILabel labelHpGrowth;			//英雄血量增长值
	public UILabel labelPhyDefGrowth;		//英雄物防增长值
	public UILabel labelMagDefGrowth;		//英雄魔防增长值
	
	public UIParticleEffect expFullEffect;				//经验满时粒子效果(滴水)
	public UIParticleEffect levelUpEffect;				//升级粒子效果
	public HeroAttributeChangingAnimation attributeChangeAnima;		//英雄升级时的英雄属性改变动画效果
	
	private HeroData heroData;		//当前英雄数据
	
	private bool isMaxLevel;		//是否是最大等级
	private int curExp;				//当前吃药后的总经验值
	private int upgradeTotalExp;	//英雄当前等级升级需要的总经验值
	
	/// <summary>
	/// 设置英雄数据，由HeroInfoPage调用
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetData(HeroData data)
	{
		if (data == null)
			return;
		
		heroData = data;
		
		// Zeroed first so that, when the experience template is missing, no values from the
		// previous hero remain; the rest of the display is then left as it was.
		curExp = 0;
		upgradeTotalExp = 0;
		
		labelLevel.text = "Lv." + data.heroServerData.lv.ToString();
		heroExpTemplateVO expVo = StaticDataCenter.GetHeroExpTemplateVO((int)data.heroServerData.lv);
		if (expVo == null)
			return;
		
		curExp = (int)data.heroServerData.exp;
		upgradeTotalExp = expVo.material;
		// Example: a level 30 hero under a level 30 role counts as max level, so the level-up
		// button only shows the max-level tip.
		isMaxLevel = data.heroServerData.lv >= RoleDataCenter.roleInfoData.roleInfoBean.lv;
		
		// While the attribute animation plays, the current-value labels are left to it rather than
		// overwritten.
		if (!attributeChangeAnima.IsPlaying())
		{
			labelAttackCur.text = (data.heroServerData.attack).ToString();
			labelHpCur.text = (data.heroServerData.hp).ToString();
			labelPhyDefCur.text = (data.heroServerData.armor).ToString();
			labelMagDefCur.text = (data.heroServerData.magicResistance).ToString();
		}
		
		labelExp.text = string.Empty;
		// Fill ratio, e.g. 300 of 1200 gives 0.25; at or above the needed amount the drip effect
		// below is restarted.
		expSphere.SetWaterLevel(((float)curExp) / upgradeTotalExp);
		
		if (curExp >= upgradeTotalExp)
		{
			expFullEffect.Stop();
			expFullEffect.Play();
		}
		
		labelAttackGrowth.gameObject.SetActive(false);
		labelHpGrowth.gameObject.SetActive(false);
		labelPhyDefGrowth.gameObject.SetActive(false);
		labelMagDefGrowth.gameObject.SetActive(false);
		
		MUtils.AddAttrIcon(labelAttackCur, EmHeroAttributes.Attack);
		MUtils.AddAttrIcon(labelHpCur, EmHeroAttributes.HP);
		MUtils.AddAttrIcon(labelPhyDefCur, EmHeroAttributes.PhyDefense);
		MUtils.AddAttrIcon(labelMagDefCur, EmHeroAttributes.MagDefense);
		
		// Passes the current pool as both old and new value just to refresh the pool label.
		OnRoleExpPoolChanged(RoleDataCenter.roleInfoData.roleResBean.expPool, RoleDataCenter.roleInfoData.roleResBean.expPool);
	}
	
	/// <summary>
	/// 停止英雄属性变化动画
	/// </summary>
	public void StopAttributeChangingAnimation()
	{
		attributeChangeAnima.Stop();
		levelUpEffect.Stop();
	}
	
	/// <summary>
	/// 背包数据更新后引起的响应事件
	/// </summary>
	public void OnBagUpdated(params object[] args)
	{
	}
	
	/// <summary>
	/// 升级按钮点击时发送升级消息
	/// </summary>
	public void OnLevelUpBtnClicked()
	{
		//从当前经验值到升级需要的经验值
		int needExp = upgradeTotalExp - curExp;
		// The max-level check comes first, so a capped hero never reaches the pool test.
		if (isMaxLevel)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_MaxHeroLv"), true);
			return;
		}
		
		// Example: needing 1200 with 300 held gives needExp 900; a pool of 800 stops here with the
		// tip, while 900 or more sends the request.
		if (needExp > RoleDataCenter.roleInfoData.roleResBean.expPool)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientExp"), true);
			return;
		}
		
		//发送服务器喂药消息----经验池升级消息
		HeroDataCenter.EatDrug(heroData.heroServerData.key, false);
	}
	
	/// <summary>
	/// 英雄已进阶升级
	/// </summary>
	public void OnHeroStrengthed()
	{
	}
	
	//角色经验池更新
	public void OnRoleExpPoolChanged(int oldValue, int newValue)
	{
        // Prints the needed total before the pool, e.g. "1200/800".
        expValue.text = string.Format("{0}/{1}", upgradeTotalExp, newValue);
	}
	
	/// <summary>
	/// 英雄级别发生变化
	/// </summary>
	/// <param name="oldData">Old data.</param>
	/// <param name="newData">New data.</param>
	public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		// Events for other heroes are ignored: both the template id and the server key must match.
		if ((int)oldData.heroId != heroData.heroTmpl.heroID || oldData.key != heroData.heroServerData.key)
			return;
		
		levelUpEffect.Play();		//播放英雄升级后的lv粒子效果
    	if (DisplayModelManager.instance.heroLevelUpEffect != null)
		      DisplayModelManager.instance.heroLevelUpEffect.Play();//播放当前站台的英雄升级粒子效果
		
		//播放升级的声音
		AudioMgr.PlaySound(200003);		
		
		HeroTemplateVO heroTempl = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId, true);
	}
}
