/*
 * Has no fields, so Read and Write touch no bytes at all.
 */
using UnityEngine;

//pm_获取消息
public class CG_Get_Message_Msg {


    public CG_Get_Message_Msg() {
    }

    public void Read(MsgReader reader) {
    }

    public void Write(MsgWriter writer) {
    }

}
