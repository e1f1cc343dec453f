/*
 * Fills one scroll-grid item from a battle-failure template with a localized title, a description
 * and a texture. It also shows an optional speech bubble whose size and offset come from the
 * template, and a click can switch to another interface.
 */
using System.Collections.Generic;

public class FbJieSuanLoseStongerCtrl : UISuperGridItemCtrl
{
    public UITextureCtrl image;
    public UILabel desLab;
    public UISprite paopaoBg;
    public UILabel paopaoDesLab;
    public UILabel title;
    private BattlefailureTemplateVO temp;

    override public void SetInfo(UISuperGridItemInfo _data)
    {
        if (_data == null) { return; }
        temp = _data.mDataBase as BattlefailureTemplateVO;
        if (temp == null) { return; }

        this.gameObject.SetActive(true);
        desLab.text = StormLocalization.Get(temp.describe2);
        image.SetTexture(temp.pictureId);
        title.text = StormLocalization.Get(temp.titleDes);
        // The bubble is shown only when describe1 has text; otherwise its label and position keep
        // their previous values.
        paopaoBg.gameObject.SetActive(!string.IsNullOrEmpty(temp.describe1));
        if(!string.IsNullOrEmpty(temp.describe1))
        {
            paopaoDesLab.text = StormLocalization.Get(temp.describe1);
            // Bubble height follows the label height plus 100 units, so longer text grows the
            // bubble.
            paopaoBg.height = paopaoDesLab.height + 100;
            List<int> postion = MUtils.SplitToIntList(temp.tipsLocation,'|');
            if(postion.Count>=2)
            {
                paopaoBg.transform.localPosition = new UnityEngine.Vector3(postion[0],postion[1]);
            }
            else
            {
                paopaoBg.transform.localPosition = UnityEngine.Vector3.zero;
            }
        }
    }

    public void OnClickTemp()
    {
        // Only Type 1 templates react to the click, and the target panel is set before the city
        // scene starts.
        if (temp == null || temp.Type != 1) { return; }

        Main.SetChangeScenePanel(temp.InterfaceID);
        Main.StartCityScene();
    }
}
