/*
 * Drives one hero gift box: SetInfo binds a HeroGiftBox and opens the lid only on the box whose
 * bean id equals HeroGiftDataCenter.heroGift.modelId. A click opens the award detail panel for the
 * bound box. SetSelect is a coroutine that HeroGiftUIPanel starts once per step of its roulette
 * animation. SetBoxStatus switches the purchase tags and particle effect on the progress boxes.
 */
using System.Collections;
using UnityEngine;

public class HeroGiftBoxCtrl : MonoBehaviour
{
    public UILabel giftLabel;
    public HeroGiftBox heroGiftBox;
    public GameObject selectGO;
    public GameObject alreadybuyTag;
    public GameObject waitbuyTag;
    public UIParticleEffect boxEffect;
    public GameObject openBox;
    public GameObject closeBox;
    /// <summary>
    /// Highlight time in seconds; it equals the 0.3 s step delay in
    /// HeroGiftUIPanel.RandomHeroGiftBoxAnim, so each flash ends as the next box lights.
    /// </summary>
    private float remainTime = 0.3f;
    public void SetInfo(HeroGiftBox heroGiftBox)
    {
        this.heroGiftBox = heroGiftBox;
        // Every other box shows its closed lid, so at most the one matching box appears open.
        if (heroGiftBox.heroGiftBean.id == HeroGiftDataCenter.heroGift.modelId)
        {
            openBox.SetActive(true);
            closeBox.SetActive(false);
        }
        else
        {
            openBox.SetActive(false);
            closeBox.SetActive(true);
        }
    }

    public void HeroGiftClick()
    {
        // Before the first SetInfo there is no box data, so the click does nothing.
        if (heroGiftBox == null)
            return;

        var panle = UIPanelManagerLocal.instance.OpenPanel("City/HeroGiftAwardUIpanel") as HeroGiftAwardPanel;
        panle.SetInfo(heroGiftBox);
    }

    /// <summary>
    /// With false the highlight flashes for remainTime and goes off; with true it stays on, and 0.2
    /// s later the lid opens and the highlight clears.
    /// </summary>
    public IEnumerator SetSelect(bool status = false)
    {
        selectGO.SetActive(true);
        yield return new WaitForSeconds(remainTime);
        selectGO.SetActive(status);
        if(status)
        {
            yield return new WaitForSeconds(0.2f);
            openBox.SetActive(true);
            closeBox.SetActive(false);
            selectGO.SetActive(false);
        }
    }

    public void SetBoxStatus(HeroGiftBOXStatus status)
    {
        // These are three separate checks, so any status value other than the three leaves the
        // tags and effect unchanged.
        if(status == HeroGiftBOXStatus.AlREADYBUY)
        {
            alreadybuyTag.SetActive(true);
            waitbuyTag.SetActive(false);
            boxEffect.Stop(false);
        }
        if(status == HeroGiftBOXStatus.WAITBUY)
        {
            alreadybuyTag.SetActive(false);
            waitbuyTag.SetActive(true);
            boxEffect.Play();
        }
        if(status == HeroGiftBOXStatus.NOBUY)
        {
            alreadybuyTag.SetActive(false);
            waitbuyTag.SetActive(false);
            boxEffect.Stop(false);
        }
    }
}
