/*
 * Shows one event from its template: the speaker's portrait, name and line, the event text, and
 * two or four choice buttons. A choice first checks that the player owns enough of the item named
 * in the matching cost slot. If so, the dialogue is hidden and either the dice panel opens or the
 * choice goes to the server and the speaker's end line is shown. Once the dialogue is hidden, a
 * background click closes the panel and reports the event as finished, while the close button
 * reports it as abandoned.
 */
using UnityEngine;

public class MysteryLandEventPanel : UIPanelCtrlBase
{
    public UITextureCtrl speakerPhoto;
    public UILabel speakerNameLabel;
    public ExpressionAndTextCtrl speakerWordLabel;
    public UILabel eventLabel;

    public GameObject choiceDialogue;
    public GameObject twoChoicesBtnGroup;
    public UILabel btn21Label;
    public UILabel btn22Label;
    public GameObject fourChoicesBtnGroup;
    public UILabel btn41Label;
    public UILabel btn42Label;
    public UILabel btn43Label;
    public UILabel btn44Label;

    MysteryLandEventTemplateVO eventTmpl;

    protected override void _OnOpen(params object[] objs)
    {
        // The first open argument must be the event id, boxed as an int.
        int eventId = (int)objs[0];
        eventTmpl = MysteryLandEventTemplateVODataCenter.GetTemplateVO(eventId, true);
        SetData();
    }

    protected override void _OnResume()
    {
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnClose()
    {
    }

    void Update()
    {
    }

    void SetData()
    {
        choiceDialogue.SetActive(true);
        speakerPhoto.SetTexture(eventTmpl.head);
        speakerNameLabel.text = StormLocalization.Get(eventTmpl.headName);
        speakerWordLabel.SetText(StormLocalization.Get(eventTmpl.headDesc));

        // Only counts of 2 and 4 have button groups; any other count leaves both groups hidden.
        int choicesNum = GetChoicesNum(eventTmpl);
        twoChoicesBtnGroup.SetActive(choicesNum == 2);
        fourChoicesBtnGroup.SetActive(choicesNum == 4);

        if(choicesNum == 2)
        {
            btn21Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_1);
            btn22Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_2);
        }
        else if(choicesNum == 4)
        {
            btn41Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_1);
            btn42Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_2);
            btn43Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_3);
            btn44Label.text = StormLocalization.Get(eventTmpl.behaviorDesc_4);
        }

        eventLabel.text = StormLocalization.Get(eventTmpl.eventDesc);
    }

    int GetChoicesNum(MysteryLandEventTemplateVO tmpl)
    {
        // 1为掷骰子事件
        if(tmpl.eventType == 1)
        {
            return 2;
        }
        else
        {
            // Checks from the fourth description downward, so the highest filled slot sets the
            // count; for example, slots 1 to 3 filled gives 3.
            if(!string.IsNullOrEmpty(tmpl.behaviorDesc_4))
                return 4;

            if(!string.IsNullOrEmpty(tmpl.behaviorDesc_3))
                return 3;

            if(!string.IsNullOrEmpty(tmpl.behaviorDesc_2))
                return 2;

            return 1;
        }
    }

    void MakeChoice(int c)
    {
        int costId = 0;
        int costType = 0;
        int costNum = 0;

        int realChoice = c;
        // A dice event shows two buttons, but its second button is charged using the third cost
        // slot.
        if(eventTmpl.eventType == 1 && c == 2)
        {
            realChoice = 3;
        }

        switch(realChoice)
        {
            case 1:
                costId = eventTmpl.costID1;
                costType = eventTmpl.costType1;
                costNum = eventTmpl.costNum1;
                break;
            case 2:
                costId = eventTmpl.costID2;
                costType = eventTmpl.costType2;
                costNum = eventTmpl.costNum2;
                break;
            case 3:
                costId = eventTmpl.costID3;
                costType = eventTmpl.costType3;
                costNum = eventTmpl.costNum3;
                break;
            case 4:
                costId = eventTmpl.costID4;
                costType = eventTmpl.costType4;
                costNum = eventTmpl.costNum4;
                break;
        }

        // Example: costNum 5 with ownCount 3 shows the warning, with the item name in its quality
        // colour, and leaves the dialogue open.
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(costType, costId);
        if(info.ownCount < costNum)
        {
            string colorName = MUtils.GetItemQualityColor(info.grade) + info.myName + "[-]";
            string warnText = string.Format(StormLocalization.Get("MysteryLand_InsufficientMaterial"), colorName, costNum);
            UIPopTipsManager.PopText(warnText, true);
            return;
        }

        // Hiding the dialogue is what allows OnBgClicked to close the panel later.
        choiceDialogue.SetActive(false);

        // 如果是掷骰子
        GC_Show_Treasure_Data_Msg dataMsg = null;
        if((eventTmpl.eventType == 1) && ( c == 2))
        {
            // 打开摇骰子面板
            UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandMorraPanel");
        }
        else
        {
            dataMsg = MysteryLandDataCenter.data;
            // Sends the button number c, not realChoice, along with the current point and event id
            // from MysteryLandDataCenter.
            ActivityCGMessage.CG_Select_Incident(dataMsg.point, dataMsg.moldeId, c, true);
            ShowEndWords(c);
        }
    }

    public void ShowEndWords(int c)
    {
        // Any c outside 1 to 4 leaves the text empty.
        string text = string.Empty;
        if(c == 1)
        {
            text = eventTmpl.endDesc1;
        }
        else if(c == 2)
        {
            text = eventTmpl.endDesc2;
        }
        else if(c == 3)
        {
            text = eventTmpl.endDesc3;
        }
        else if(c == 4)
        {
            text = eventTmpl.endDesc4;
        }

        speakerWordLabel.SetText(StormLocalization.Get(text));
    }

    public void OnBgClicked()
    {
        // Ignored while the choices are still shown, so a background click can't skip a choice
        // that hasn't been made.
        if(choiceDialogue.activeSelf)
        {
            return;
        }
        CloseClick();
        MysteryLandMainPanel.instance.OnEventPanelClosed(true);
    }

    public void OnBtn1Clicked()
    {
        MakeChoice(1);
    }

    public void OnBtn2Clicked()
    {
        MakeChoice(2);
    }

    public void OnBtn3Clicked()
    {
        MakeChoice(3);
    }

    public void OnBtn4Clicked()
    {
        MakeChoice(4);
    }

    public void OnCloseBtnClicked()
    {
        // Passing false makes the main panel close itself as well.
        CloseClick();
        MysteryLandMainPanel.instance.OnEventPanelClosed(false);
    }
}
