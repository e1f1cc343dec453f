/*
 * Item tooltip. _OnOpen takes (type, id, anchor Transform), looks up the item's info, shows its
 * quality-coloured name and description, then sizes and clamps the background. SetContent fills
 * the same labels from plain strings. The panel opens almost transparent and a coroutine restores
 * it to full alpha 0.1 seconds later. FixedUpdate keeps the description label 18 units below
 * lineTrans. isOpenedManually decides whether a click hides the object or calls CloseClick.
 */
using UnityEngine;
using System.Collections;

public class UIItemDetailTipsPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 文字上下边距
    /// </summary>
    public int tipTextUpMargin, tipTextDownMargin;

    public UILabel nameLable;
    public UILabel textLable;
    public UILabel numLabel;
    public UISprite bgSprite;
    public Transform lineTrans;

    bool isOpenedManually;

    protected void FixedUpdate()
    {
        // This runs every physics step, so the description keeps following lineTrans even if
        // lineTrans moves after layout.
        textLable.transform.localPosition = lineTrans.localPosition - Vector3.up * 18;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // The panel is kept nearly invisible until WaitSetGameObjectAlpah, started at the end of
        // this method, sets it to the passed value.
        gameObject.GetComponent<UIPanel>().alpha = 0.01f;

        if (obj.Length >= 3)
        {
            // obj[0] and obj[1] must be boxed ints, because unboxing any other type throws. obj[2]
            // is read with as, so a value that is not a Transform reaches MofifyPosition as null.
            int type = (int)obj[0];
            int id = (int)obj[1];

            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(type, id, false);
            // The trailing [-] is NGUI markup that ends the most recent colour tag, so the colour
            // from the quality prefix covers only the name.
            nameLable.text = MUtils.GetItemQualityColor(bundle.grade) + bundle.myName + "[-]";
            textLable.text = bundle.desc;

            ItemDataInfo itemTemData = BagDataCenter.GetItemByID(id);
            // The count label is always hidden on this path.
            numLabel.gameObject.SetActive(false);

            Transform showPosTr = obj[2] as Transform;
            MofifyPosition(showPosTr);
        }

        GetComponent<Collider>().enabled = true;

        StartCoroutine(WaitSetGameObjectAlpah(1, 0.1f));
    }

    /// <summary>
    /// 提示面板设置0.1秒才显示 防止红框还没加载出来位置显示不对
    /// </summary>
    IEnumerator WaitSetGameObjectAlpah(float val, float waitTime = 0.1f)
    {
        // If the object is deactivated during the wait, Unity stops the coroutine and alpha stays
        // at 0.01 until the next open.
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<UIPanel>().alpha = val;
    }

    public void OpenManually(params object[] obj)
    {
        _OnOpen(obj);
        isOpenedManually = true;
    }

    public void SetContent(string title, string content, Transform srcTF, bool is_hover_pop = false)
    {
        nameLable.text = title;
        textLable.text = content;

        MofifyPosition(srcTF);
        // Hover tips switch off the collider so they take no clicks. Other tips keep it so that a
        // click closes them.
        gameObject.GetComponent<Collider>().enabled = !is_hover_pop;

        // This applies the same offset as FixedUpdate immediately instead of waiting for the next
        // physics step.
        textLable.transform.localPosition = lineTrans.localPosition - Vector3.up * 18;
    }

    /// <summary>
    ///  调整悬浮框位置
    /// </summary>
    void MofifyPosition(Transform showPosTr)
    {
        transform.position = showPosTr.position;

        Vector2 dialogLocalSize = textLable.localSize;
        // The background height is the text height plus both margins plus 16. For example, text 60
        // with margins 10 and 12 gives 98. It must be set before the bounds check so the clamp
        // uses the new height.
        bgSprite.height = (int)(dialogLocalSize.y + tipTextUpMargin + tipTextDownMargin) + 16;
        
        // 置界面完全可见
        UIRoot _rootCam = UIRoot.list[0];
        int _screenHeight = _rootCam.activeHeight;
        int _screenWidth = _rootCam.activeHeight * Screen.width / Screen.height;
        int _screenHalfWidth = _screenWidth >> 1;
        int _screenExtremeLeft = -_screenHalfWidth;
        int _screenHalfHeight = _screenHeight >> 1;
        int _screenExtremeDown = -_screenHalfHeight;

        Vector3 _panelPos = transform.localPosition;
        int _barrageRight = (bgSprite.width >> 1) + (int) _panelPos.x;      // 可视的右边界坐标
        int _barrageLeft = _barrageRight - bgSprite.width;                  // 可视的左边界坐标
        int _barrageTop = (bgSprite.height >> 1) + (int) _panelPos.y;       // 可视的上边界坐标
        int _barrageBottom = _barrageTop - bgSprite.height;                 // 可视的下边界坐标

        int _resetPosX = 0;     // X方向的偏移值
        // As in the X clamp, the second check overrides the first, so an oversized box aligns to
        // the left and bottom edges.
        if (_barrageRight > _screenHalfWidth)
            _resetPosX = _screenHalfWidth - _barrageRight;
        if (_barrageLeft < _screenExtremeLeft)
            _resetPosX = _screenExtremeLeft - _barrageLeft;

        int _resetPosY = 0;     // Y方向的偏移值
        if (_barrageTop > _screenHalfHeight)
            _resetPosY = _screenHalfHeight - _barrageTop;
        if (_barrageBottom < _screenExtremeDown)
            _resetPosY = _screenExtremeDown - _barrageBottom;

        _panelPos.x += _resetPosX;
        _panelPos.y += _resetPosY;
        transform.localPosition = _panelPos;
    }
    void OnClick()
    {
        if (isOpenedManually)
        {
            gameObject.SetActive(false);
        }
        else
        {
            CloseClick();
        }
        isOpenedManually = false;
    }
}
