/*
 * Specialises the server red point for the black market: besides showing or hiding the marker,
 * each event also updates the shared RoleDataCenter.isOpenBlackMarket flag. Awake subscribes
 * through the base class's Register.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPointBlackMarket : UIRedPointServer {

    // Use this for initialization
    void Awake () {
        Register();
	}

    public override void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // An Int32 above zero or a non-empty RedPointInfo list marks the market open only if the
        // function is unlocked for the role and not switched off by FunctionOpenMgr. Zero, another
        // type, or an empty list marks it closed. Only the list path consults IsShowRedPoint.
        if (paras[0].GetType().ToString() == 1.GetType().ToString())
        {
            Int32 result = (Int32)paras[0];
            if (result > 0)
            {
                redPointImage.SetActive(true);
                RoleDataCenter.isOpenBlackMarket = RoleDataCenter.IsFunctionOpened(FunctionOpenDefine.FunID_BlackMarket) && !FunctionOpenMgr.CheckFunctionOffByGM(FunctionOpenDefine.FunID_BlackMarket);
            }
            else
            {
                redPointImage.SetActive(false);
                RoleDataCenter.isOpenBlackMarket = false;
            }
        }
        else
        {
            List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
            if (infos != null && infos.Count > 0)
            {
                redPointImage.SetActive(RedPointManager.IsShowRedPoint());
                RoleDataCenter.isOpenBlackMarket = RoleDataCenter.IsFunctionOpened(FunctionOpenDefine.FunID_BlackMarket) && !FunctionOpenMgr.CheckFunctionOffByGM(FunctionOpenDefine.FunID_BlackMarket);
            }
            else
            {
                redPointImage.SetActive(false);
                RoleDataCenter.isOpenBlackMarket = false;
            }
                
        }
    }
}
