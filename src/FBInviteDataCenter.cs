/*
 * Drives the Facebook friend features. It reads the player's name and friend list through
 * FaceBookUtil, binds the name on the game server, and keeps static lists of friends to invite,
 * friends already on record, and friends to send stamina to or claim it from. Each server request
 * is signed with an upper-cased 16-character MD5 of its parameters followed by fbKey. Requests
 * started here route their replies through FBGetResultFromServer, which picks a handler from the
 * numeric code before the first ';'. Handlers parse ';'-separated fields of '|'-separated names,
 * refresh the lists, then run the callback stored when the request began.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class FBInviteDataCenter
{
    #region  回调函数

    /// <summary>
    /// Type of the callbacks callers pass in; each one receives the raw server reply string that
    /// triggered it.
    /// </summary>
    public delegate void voidfunc(string json);

    #endregion

    #region 数据

    /// <summary>
    ///     游戏编号
    /// </summary>
    private const string gameCode = "4";

    /// <summary>
    ///     签名密钥
    /// </summary>
    private const string fbKey = "FB_SIGN_KEY_PLACEHOLDER";

    /// <summary>
    /// Friends the player may send stamina to, filled from the third field of the server friend
    /// reply; isComplete marks those already sent to.
    /// </summary>
    public static List<FBFriendPhysicalTempVO> fbFriendPhysicalSendList = new List<FBFriendPhysicalTempVO>();
    /// <summary>
    /// Friends the player may claim stamina from, rebuilt from GC_Show_Draw_Data_Msg; isComplete
    /// marks names reported in a GC_Do_Draw_Msg.
    /// </summary>
    public static List<FBFriendPhysicalTempVO> fbFriendPhysicalGetList  = new List<FBFriendPhysicalTempVO>();
    /// <summary>
    /// Every friend returned by the SDK, with id, name and picture; FilterFriendList narrows this
    /// list down.
    /// </summary>
    public static List<FBInvite>               fbInviteAllList          = new List<FBInvite>();
    /// <summary>
    /// Friends the server already has on record as invited (second reply field); only fbName is set
    /// on these entries.
    /// </summary>
    public static List<FBInvite>               fbInviteHasList          = new List<FBInvite>();
    /// <summary>
    /// Invite candidates: SDK friends found in neither fbInviteHasList nor
    /// fbFriendPhysicalSendList, capped at the template's friendMaxNum; isCheck on these entries
    /// selects who FaceBookInviteCallback reports to the server.
    /// </summary>
    public static List<FBInvite>               fbInviteNoList           = new List<FBInvite>();

    /// <summary>
    ///     可送体力数量
    /// </summary>
    public static int physicalSend;

    /// <summary>
    ///     可领取体力数量
    /// </summary>
    public static int physicalGet;

    /// <summary>
    ///     facebookname
    /// </summary>
    public static string fbName;

    /// <summary>
    /// True when the name in the SDK friend-list reply equals the bound fbName.
    /// </summary>
    public static bool isNormalUser;

    /// <summary>
    ///     是否以绑定
    /// </summary>
    public static bool isBind;

    /// <summary>
    /// One pending callback per request kind; starting a new request of the same kind overwrites
    /// the previous one, and the handler invokes it after the static data is updated.
    /// </summary>
    private static voidfunc fBBindFromServerCallback      = null;
    private static voidfunc fBFriendToServerCallBack      = null;
    private static voidfunc fBFriendFromServerCallback    = null;
    private static voidfunc fBPhysicalSendCallback        = null;

    #endregion

    #region 对象方法

    /// <summary>
    /// Replaces the claim list with the names in the message, each starting with isComplete false,
    /// stores the claimable amount and notifies listeners.
    /// </summary>
    public static void OnPhysicalGetListUpdate(GC_Show_Draw_Data_Msg msg)
    {
        fbFriendPhysicalGetList.Clear();
        for (var i = 0; i < msg.nameList.Count; i++)
        {
            var fbFriendPhysicalVO = new FBFriendPhysicalTempVO();
            fbFriendPhysicalVO.fbName = msg.nameList[i];
            fbFriendPhysicalGetList.Add(fbFriendPhysicalVO);
        }
        physicalGet = msg.draw;
        DynamicDataCenter.ReceiveData(EmDataType.FBInvitation_CanGetPhysicFriendList);
    }

    /// <summary>
    ///     强势条用
    /// </summary>
    /// <param name="msg"></param>
    public static void OnPhysicalGetListUpdate(GC_Do_Draw_Msg msg)
    {
        // Keeps the existing entries and only recomputes isComplete: a name is complete exactly
        // when it appears in msg.nameList, so names missing from the message are reset to false,
        // and new names in the message are not added.
        for (var i = 0; i < fbFriendPhysicalGetList.Count; i++)
        {
            bool isComplete = false;
            for (var j = 0; j < msg.nameList.Count; j++)
            {
                if (fbFriendPhysicalGetList[i].fbName == msg.nameList[j])
                {
                    isComplete = true;
                }
            }
            fbFriendPhysicalGetList[i].isComplete = isComplete;
        }
        physicalGet = msg.draw;
        DynamicDataCenter.ReceiveData(EmDataType.FBInvitation_CanGetPhysicFriendList);
    }

    /// <summary>
    /// Updates only the claimable amount, without touching the list or notifying listeners.
    /// </summary>
    public static void OnPhysicalGetNumUpdate(GC_Do_Draw_Msg msg)
    {
        physicalGet = msg.draw;
    }


    /// <summary>
    /// Clears only the three invite lists; the stamina send and claim lists keep their entries.
    /// </summary>
    public static void ClearFBInviteList()
    {
        fbInviteHasList.Clear();
        fbInviteNoList.Clear();
        fbInviteAllList.Clear();
    }

    //获取FaceBook名字并绑定到服务器
    public static void FBGetMyInfo(voidfunc callback)
    {
        // Stored here and run by FBBindFromServerCallback once the server confirms the bind, after
        // the SDK reply and the server reply.
        fBBindFromServerCallback = callback;
        FaceBookUtil.GetInstance().FaceBookGetMyInfo(FBGetMyInfoCallback);
    }

    public static void FBGetMyInfoCallback(string myInfo)
    {
        Debug.Log("FBGetMyInfoCallback:" + myInfo);
        // The SDK reply is comma-separated and the name is taken from its second field; a reply
        // with fewer than two fields throws here.
        fbName = myInfo.Split(",".ToCharArray())[1];
        // The bind reply goes to the central dispatcher, which routes a BUILDFACEBOOK_SUCC code to
        // FBBindFromServerCallback.
        FBBind(fbName, FBGetResultFromServer);
    }

    //把FB上获取的信息绑定到服务器上
    public static void FBBind(string fbName, RequestTextCallBack callback)
    {
        Debug.Log("FBBind:" + fbName);
        // The signature covers the raw name, while the URL carries it URL-encoded twice, so the
        // signed value and the query value differ in encoding.
        string md5Info = MUtils.Get16Md5Str(LevelManagerLogin.userID + fbName + gameCode + fbKey).ToUpper();
        string fbUrl = string.Format(DownloadManager.loginServerInfo + FBInviteConfig.fbGetMyName,
                                     LevelManagerLogin.userID,
                                     MUtils.UrlEncode(MUtils.UrlEncode(fbName)),
                                     gameCode,
                                     md5Info);
        NetService.instance.StartNewCoroutine(fbUrl, callback);
    }

    public static void FBBindFromServerCallback(string message)
    {
        Debug.Log("FBBindCallback:" + message);
        // isBind is set before the stored callback runs so the callback already sees the bound
        // state; clearing it afterwards makes it run once per bind.
        isBind = true;
        fBBindFromServerCallback(message);
        fBBindFromServerCallback = null;
    }

    //从本地Facebook获取全部的列表
    public static void FBFriendListFromSDK(voidfunc callback)
    {
        Debug.Log("FBFriendFromServer");
        // The callback is parked here and carried through the SDK call and the following server
        // query, to be run by FBFriendFromServerCallback.
        fBFriendFromServerCallback = callback;
        FaceBookUtil.GetInstance().FaceBookGetFriendList(FBFriendListFromSDKCallback);
    }

    public static void FBFriendListFromSDKCallback(string message)
    {
        Debug.Log("FBFriendListFromSDKCallback");
        // The SDK reply is JSON with an fbname string and a friends string of ';'-separated
        // entries, each in the form id,name,picture.
        fbInviteAllList.Clear();
        JsonData jsonData = JsonMapper.ToObject(message);
        var      userName = (string)jsonData["fbname"];
        var      friends  = (string)jsonData["friends"];
        isNormalUser = userName == fbName;
        Debug.Log("FaceBookUser:" + isNormalUser);
        // With no friends the method returns here: the server query is not made and the stored
        // callback does not run.
        if (string.IsNullOrEmpty(friends))
        {
            return;
        }
        string[] strings = friends.Split(";".ToCharArray());
        for (var i = 0; i < strings.Length; i++)
        {
            var      invite  = new FBInvite();
            string[] strings2 = strings[i].Split(",".ToCharArray());
            invite.fbId   = strings2[0];
            invite.fbName = strings2[1];
            invite.fbPicture = strings2[2];
            // Each entry's physicalNum comes from template 1's oneInvitationGiveNum; if that
            // template is missing the field keeps its default.
            FBInvitationTemplateVO vo = FBInvitationTemplateVODataCenter.GetTemplateVO(1, true);
            if (vo != null)
            {
                invite.physicalNum = vo.oneInvitationGiveNum;
            }
            fbInviteAllList.Add(invite);
        }

        // Chains straight into the server query, reusing the callback stored by
        // FBFriendListFromSDK.
        FBFriendFromServer(fBFriendFromServerCallback);
    }

    //向服务器发送检测脚本，获取服务器好友列表
    public static void FBFriendFromServer(voidfunc callback)
    {
        Debug.Log("FBFriendFromServer");
        fBFriendFromServerCallback = callback;
        string md5Info = MUtils.Get16Md5Str(LevelManagerLogin.userID + fbName + gameCode + fbKey).ToUpper();
        string fbUrl   = string.Format(DownloadManager.loginServerInfo + FBInviteConfig.fbMyFriendsFromServer,
                                       LevelManagerLogin.userID, MUtils.UrlEncode(MUtils.UrlEncode(fbName)), gameCode, md5Info);
        NetService.instance.StartNewCoroutine(fbUrl, FBGetResultFromServer);
    }


    public static void FBFriendFromServerCallback(string message)
    {
        Debug.Log("FBFriendFromServerCallback:" + message);
        // Reply fields after splitting on ';': [0] result code, [1] names already invited, [2]
        // names the player can send stamina to, [3] names already sent to. For example
        // 'code;a|b;c|d;c' gives fbInviteHasList a,b and a send list c,d with c complete, and
        // physicalSend equals one oneGiveNum.
        string[] messages = message.Split(";".ToCharArray());
        //互相发送名单
        if (messages.Length > 1)
        {
            // A list is cleared only when its field exists, so a shorter reply leaves the older
            // list in place; a field that exists but is empty clears it.
            fbInviteHasList.Clear();
            if (!string.IsNullOrEmpty(messages[1]))
            {
                string[] hasList = messages[1].Split("|".ToCharArray());
                for (var i = 0; i < hasList.Length; i++)
                {
                    var invite = new FBInvite();
                    invite.fbName = hasList[i];
                    fbInviteHasList.Add(invite);
                }
            }
        }
        //赠送名单
        if (messages.Length > 2)
        {
            fbFriendPhysicalSendList.Clear();
            if (!string.IsNullOrEmpty(messages[2]))
            {
                string[] sendList = messages[2].Split("|".ToCharArray());
                for (var i = 0; i < sendList.Length; i++)
                {
                    fbFriendPhysicalSendList.Add(new FBFriendPhysicalTempVO {fbName = sendList[i]});
                }
            }
        }

        //已赠送名单
        if (messages.Length > 3 && !string.IsNullOrEmpty(messages[3]))
        {
            // physicalSend is recomputed only when the fourth field exists and is non-empty,
            // otherwise it keeps its earlier value; each name found in both lists adds template
            // 1's oneGiveNum.
            string[] alreadyList = messages[3].Split("|".ToCharArray());
            //统计已赠送
            physicalSend = 0;
            for (var i = 0; i < alreadyList.Length; i++)
            {
                for (var k = 0; k < fbFriendPhysicalSendList.Count; k++)
                {
                    if (alreadyList[i] == fbFriendPhysicalSendList[k].fbName)
                    {
                        fbFriendPhysicalSendList[k].isComplete = true;
                        physicalSend += FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneGiveNum;
                    }
                }
            }
        }
        //FilterFriendList需要先于回调执行
        FilterFriendList();
        fBFriendFromServerCallback(message);
        fBFriendFromServerCallback = null;
    }

    //选出可以邀请的好友
    public static void FilterFriendList()
    {
        Debug.Log("FilterFriendList");
        fbInviteNoList.Clear();
        for (var i = 0; i < fbInviteAllList.Count; i++)
        {
            // A friend is excluded when its name matches any entry in either list. Candidates are
            // added in fbInviteAllList order until the cap: with friendMaxNum 2, friends a,b,c,d
            // and b already invited, the result is a,c.
            bool notInvited = true;
            for (var j = 0; j < fbInviteHasList.Count; j++)
            {
                if (fbInviteAllList[i].fbName == fbInviteHasList[j].fbName)
                {
                    notInvited = false;
                }
            }
            for (var j = 0; j < fbFriendPhysicalSendList.Count; j++)
            {
                if (fbInviteAllList[i].fbName == fbFriendPhysicalSendList[j].fbName)
                {
                    notInvited = false;
                }
            }
            if (notInvited && fbInviteNoList.Count < FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).friendMaxNum)
            {
                fbInviteNoList.Add(fbInviteAllList[i]);
            }
        }
    }

    //调用FaceBook邀请好友
    public static void FaceBookInvite(string invitelist, voidfunc callback)
    {
        // An empty list returns before the callback is stored, so the caller's callback never
        // runs.
        if (string.IsNullOrEmpty(invitelist))
        {
            return;
        }
        fBFriendToServerCallBack = callback;
        string title   = StormLocalization.Get("FBInvite_SDK_Title");
        string message = StormLocalization.Get("FBInvite_SDK_Message");
        FaceBookUtil.GetInstance().FaceBookFriendInvite(invitelist, title, message, FaceBookInviteCallback);
    }

    //发完邀请好友名单
    public static void FaceBookInviteCallback(string invitelist)
    {
        Debug.Log("FaceBookInviteCallback");
        // The argument from the SDK is not read; the names reported to the server are the
        // fbInviteNoList entries with isCheck set, each URL-encoded twice and joined with '|',
        // with the trailing separator removed.
        var sb = new System.Text.StringBuilder();
        for (var i = 0; i < fbInviteNoList.Count; i++)
        {
            if (fbInviteNoList[i].isCheck)
            {
                sb.Append(MUtils.UrlEncode(MUtils.UrlEncode(fbInviteNoList[i].fbName)));
                sb.Append("|");
            }
        }
        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 1, 1);
        }
        Debug.Log(sb.ToString());
        // The reply is dispatched on ADDFACEBOOKFRIEND_SUCC to FBFriendToServerCallBack, which
        // runs the callback stored by FaceBookInvite.
        FBFriendsToServer(fbName, sb.ToString(), FBGetResultFromServer);
    }

    //邀请好友落地服务器
    public static void FBFriendsToServer(string fbName, string fbMyFriendList, RequestTextCallBack callback)
    {
        // The friend list is signed in its already-encoded form, exactly as it appears in the URL,
        // while fbName is signed unencoded.
        string md5Info = MUtils.Get16Md5Str(LevelManagerLogin.userID + fbName + fbMyFriendList + gameCode + fbKey).ToUpper();
        string fbUrl = string.Format(DownloadManager.loginServerInfo + FBInviteConfig.fbMyFriendsToServer, LevelManagerLogin.userID,
                                     MUtils.UrlEncode(MUtils.UrlEncode(fbName)), fbMyFriendList, gameCode, md5Info);
        // This request goes through StartWebRequest, while the other requests here use
        // StartNewCoroutine.
        NetService.instance.StartWebRequest(fbUrl, callback);
        Debug.Log("FBFriendsToServer:" + fbUrl);
    }

    //邀请好友落地服务器回调
    public static void FBFriendToServerCallBack(string message)
    {
        Debug.Log("FBFriendToServerCallBack:" + message);
        // The reply replaces fbInviteHasList entirely from its second field, then the candidates
        // are filtered again so newly invited friends drop out before the callback runs.
        fbInviteHasList.Clear();
        string[] messages = message.Split(";".ToCharArray());
        string[] hasList  = messages[1].Split("|".ToCharArray());
        for (var i = 0; i < hasList.Length; i++)
        {
            var invite = new FBInvite();
            invite.fbName = hasList[i];
            fbInviteHasList.Add(invite);
        }
        //FilterFriendList需要先于回调执行
        FilterFriendList();
        fBFriendToServerCallBack(message);
        fBFriendToServerCallBack = null;
    }

    //总服务器返回
    public static void FBGetResultFromServer(string message)
    {
        Debug.Log("FBGetResultFromServer:" + message);
        // Empty replies are dropped, which leaves any stored callback pending.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }
        var serverMessages = message.Split(new[] {';'});
        var msg            = -1;
        // A first field that is not a number makes TryParse set msg to 0, overwriting the -1;
        // codes without a case are ignored.
        int.TryParse(serverMessages[0], out msg);
        switch ((EmFBNotice) msg)
        {
            case EmFBNotice.ADDFACEBOOKFRIEND_SUCC:
                FBFriendToServerCallBack(message);
                break;
            case EmFBNotice.BUILDFACEBOOK_SUCC:
                FBBindFromServerCallback(message);
                break;
            case EmFBNotice.SENDFACEBOOKFRIEND_SUCC:
                FBFriendFromServerCallback(message);
                break;
            case EmFBNotice.CHECKFACEBOOK_SUCC:
                CheckFaceBookCallback(message);
                break;
            case EmFBNotice.SENDFACEBOOKVIM_SUCC:
                FBPhysicalSendCallback(message);
                break;
        }
    }

    //检测服务器账号是否绑定facebook名字
    public static void CheckFaceBook()
    {
        Debug.Log("CheckFaceBook");
        // This request is signed without a name, since only the account id is sent.
        string md5Info = MUtils.Get16Md5Str(LevelManagerLogin.userID + gameCode + fbKey).ToUpper();
        string fbUrl = string.Format(DownloadManager.loginServerInfo + FBInviteConfig.fbCheckfaceBook, LevelManagerLogin.userID,
                                     gameCode, md5Info);
        NetService.instance.StartNewCoroutine(fbUrl, FBGetResultFromServer);
    }

    public static void CheckFaceBookCallback(string message)
    {
        Debug.Log("CheckFaceBookCallback:" + message);
        string[] messages = message.Split(";".ToCharArray());
        if (messages.Length > 1)
        {
            // The server signals no binding with an empty field or the literal text null; any
            // other value becomes fbName. A reply with a single field leaves isBind and fbName
            // unchanged.
            if (string.IsNullOrEmpty(messages[1]) || messages[1] == "null")
            {
                isBind = false;
            }
            else
            {
                isBind = true;
                fbName = messages[1];
            }
        }
    }

    //一键赠送
    public static void FBPhysicalSendAll(voidfunc callback)
    {
        // Stored before the empty check, so when every friend is already complete the method
        // returns without sending and the callback does not run.
        fBPhysicalSendCallback = callback;
        var sb = new System.Text.StringBuilder();
        for (var i = 0; i < fbFriendPhysicalSendList.Count; i++)
        {
            if (!fbFriendPhysicalSendList[i].isComplete)
            {
                sb.Append(MUtils.UrlEncode(MUtils.UrlEncode(fbFriendPhysicalSendList[i].fbName)));
                sb.Append("|");
            }
        }
        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 1, 1);
        }

        if (sb.Length <= 0)
        {
            return;
        }

        // sb holds the double-encoded names and is signed in that form; fbName is signed
        // unencoded.
        string md5Info = MUtils.Get16Md5Str(LevelManagerLogin.userID + fbName + sb + gameCode + fbKey).ToUpper();
        string fbUrl = string.Format(DownloadManager.loginServerInfo + FBInviteConfig.fbSendFaceBookVim, LevelManagerLogin.userID,
                                     MUtils.UrlEncode(MUtils.UrlEncode(fbName)), sb, gameCode, md5Info);
        Debug.Log("FBPhysicalSend:" + fbUrl);
        NetService.instance.StartNewCoroutine(fbUrl, FBGetResultFromServer);
    }


    public static void FBPhysicalSendCallback(string message)
    {
        Debug.Log("FBPhysicalSendCallback:" + message);
        string[] messages = message.Split(";".ToCharArray());
        // The fourth reply field lists who has now been sent stamina: every send entry is flagged
        // again against it, and physicalSend is rebuilt as oneGiveNum times the number of matches.
        // With fewer than four fields the flags and total stay as they were. Unlike the other
        // handlers, the stored callback is not cleared after it runs.
        if (messages.Length > 3)
        {
            string[] sendList = messages[3].Split("|".ToCharArray());
            //刷新状态
            physicalSend = 0;
            for (var i = 0; i < fbFriendPhysicalSendList.Count; i++)
            {
                bool isComplete = false;
                for (var k = 0; k < sendList.Length; k++)
                {
                    if (fbFriendPhysicalSendList[i].fbName == sendList[k])
                    {
                        isComplete = true;
                        physicalSend += FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneGiveNum;
                    }
                }
                fbFriendPhysicalSendList[i].isComplete = isComplete;
            }
        }
        fBPhysicalSendCallback(message);
    }

    public static void FBPhysicalGet()
    {
        Debug.Log("FBPhysicalGet");
        int giveTotal = 0;
        List<string> list = new List<string>();
        for (var i = 0; i < fbFriendPhysicalGetList.Count; i++)
        {
            // The cap is checked before adding, so the total can pass dayMaxNum by one step: with
            // dayMaxNum 10 and oneGiveNum 5 the totals before each addition are 0, 5 and 10, so
            // three names are taken (15) and the fourth is skipped.
            if (!fbFriendPhysicalGetList[i].isComplete && giveTotal <= FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum)
            {
                giveTotal += FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneGiveNum;
                list.Add(fbFriendPhysicalGetList[i].fbName);
            }
        }
        if (list.Count <= 0)
        {
            return;
        }
        FriendCGMessage.CG_Do_Draw(list, true);
    }

    #endregion
}

/// <summary>
/// Per-friend stamina entry used in both fbFriendPhysicalSendList and fbFriendPhysicalGetList,
/// matched by fbName.
/// </summary>
public class FBFriendPhysicalTempVO
{
    #region  数据

    //发送者FaceBookID
    public string fbId;

    //发送者FacebookName
    public string fbName;

    //体力数
    public string physical;
    /// <summary>
    /// In the send list: already sent to; in the claim list: named in the last GC_Do_Draw_Msg.
    /// </summary>
    public bool   isComplete;
    /// <summary>
    /// 1-已领取 2-可领取
    /// </summary>
    public int flag;
    #endregion
}
