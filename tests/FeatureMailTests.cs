using UnityEngine;
using Xunit;

// Mail and chat (tests/FeatureMailTests.cs): the mail panel asks for the mail list, the server's
// reply fills the mail data and the panel lists it; a claimed attachment shows in the reward panel.
[Collection("Game")]
public class FeatureMailTests
{
    [Fact]
    public void MailListReplyFillsTheMailPanel()
    {
        ServerReplies.Start();
        MailDataCenter.RemoveAllDatas();
        MailDataCenter.mailList = null;

        UIMailPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.MailPanel) as UIMailPanel;
        short serial = ServerReplies.Sent(NetMessageType.CG_Get_EmailList);

        GC_Get_Email_List_Msg reply = new GC_Get_Email_List_Msg();
        reply.getEmailList.Add(new Email { key = 11, status = MailDataCenter.READED, title = "Mail_Read" });
        Email unread = new Email { key = 12, status = MailDataCenter.NON_READ, title = "Mail_Gift" };
        unread.rewardDataList.Add(new RewardData { rewardKind = 2, rewardCount = 100 });
        reply.getEmailList.Add(unread);
        ServerReplies.Answer(serial, NetMessageType.GC_Get_Email_List, reply.Write);

        Assert.Equal(2, MailDataCenter.mailList.Count);
        Assert.Equal("1/2", panel.mailNum.text);
        // Unread mail comes first; its attachment is marked.
        UIMailItem first = panel.mailItemGrid.itemObjList[0].GetComponent<UIMailItem>();
        Assert.Equal("Mail_Gift", first.title.text);
        Assert.True(first.fujian.activeSelf);
        Assert.Equal("Mail_Read", panel.mailItemGrid.itemObjList[1].GetComponent<UIMailItem>().title.text);
        // The unread mail, shown first, lists its attachment.
        Assert.Equal("100", Assert.Single(panel.contentview.itemGrid.listAwardCtrl).IconCtrl.lblNumber.text);

        // Claiming it: the reply's rewards show in the reward panel.
        panel.contentview.OnAnnexClick();
        GC_Receive_Annex_Msg claimed = new GC_Receive_Annex_Msg { feedback = BagDataCenter.FeedBackSuccess, key = 12 };
        claimed.rewardDataList.Add(new RewardData { rewardKind = 2, rewardCount = 100 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Receive_Annex), NetMessageType.GC_Receive_Annex, claimed.Write);
        CommonRewardPanel reward = UIPanelManagerGlobal.instance.TryGetPanel(UIPanelDefine.CommonRewardPanel) as CommonRewardPanel;
        Assert.True(reward.isUIActive);
        Assert.Equal("100", Assert.Single(reward.awardCtrl.listAwardCtrl).IconCtrl.lblNumber.text);
        UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.CommonRewardPanel);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.MailPanel);
    }

    // The logout's data reset drops the mail read before it, so the mail panel asks for the mail
    // again.
    [Fact]
    public void MailPanelAsksForTheMailAgainAfterALogout()
    {
        ServerReplies.Start();
        MailDataCenter.RemoveAllDatas();
        MailDataCenter.mailList = null;
        MailDataCenter.CheckMailList();
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_EmailList), NetMessageType.GC_Get_Email_List, new GC_Get_Email_List_Msg().Write);

        MailDataCenter.RemoveAllDatas();
        ServerReplies.Start();
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.MailPanel);
        ServerReplies.Sent(NetMessageType.CG_Get_EmailList);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.MailPanel);
    }
}
