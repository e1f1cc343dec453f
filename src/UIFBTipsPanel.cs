/*
 * Shows a tooltip with a title and three text lines at a given anchor, then shifts it so its
 * background sprite stays inside the UI root's visible area. It is filled either by _OnOpen, which
 * sets only the three text lines, or by SetContent, which also sets the title and does the
 * placement. The isOpenedManually flag links OpenManually to OnClick: a click on a manually opened
 * tip only deactivates the object, and any other open closes through CloseClick.
 */
using UnityEngine;

public class UIFBTipsPanel : UIPanelCtrlBase
{
    public UILabel titleLabel;
    public UILabel textLabel1;
    public UILabel textLabel2;
    public UILabel textLabel3;
    public UISprite bgSprite;

    bool isOpenedManually;

    protected override void _OnOpen(params object[] obj)
    {
        // With fewer than three arguments the labels keep their previous text. Only the first
        // three are read, through ToString, so a null element throws.
        if (obj.Length >= 3)
        {
            textLabel1.text = obj[0].ToString();
            textLabel2.text = obj[1].ToString();
            textLabel3.text = obj[2].ToString();
        }

        // The collider is enabled on each open so that NGUI delivers the click that reaches
        // OnClick.
        GetComponent<Collider>().enabled = true;
    }

    public void OpenManually(params object[] obj) 
    {
        _OnOpen(obj);
        // The flag is set after _OnOpen, so the next OnClick hides the object directly instead of
        // calling CloseClick.
        isOpenedManually = true;
    }

    public void SetContent(string title, string content1, string content2, string content3, Transform posTrans) 
    {
        titleLabel.text = title;
        textLabel1.text = content1;
        textLabel2.text = content2;
        textLabel3.text = content3;
        gameObject.GetComponent<Collider>().enabled = true;
        transform.position = posTrans.position;

        // 置界面完全可见
        UIRoot _rootCam = UIRoot.list[0];
        int _screenHeight = _rootCam.activeHeight;
        // The visible width comes from the root's active height and the screen aspect. For
        // example, height 720 on a 1920x1080 screen gives 720*1920/1080 = 1280, truncated by
        // integer division.
        int _screenWidth = _rootCam.activeHeight * Screen.width / Screen.height;
        int _screenHalfWidth = _screenWidth >> 1;
        int _screenExtremeLeft = -_screenHalfWidth;
        int _screenHalfHeight = _screenHeight >> 1;
        int _screenExtremeDown = -_screenHalfHeight;

        Vector3 _panelPos = transform.localPosition;
        // The edges assume the sprite is centred on the panel's local position. For example, width
        // 300 at x 550 gives a right edge of 700 and a left edge of 400.
        int _barrageRight = (bgSprite.width >> 1) + (int) _panelPos.x;      // 可视的右边界坐标
        int _barrageLeft = _barrageRight - bgSprite.width;                  // 可视的左边界坐标
        int _barrageTop = (bgSprite.height >> 1) + (int) _panelPos.y;       // 可视的上边界坐标
        int _barrageBottom = _barrageTop - bgSprite.height;                 // 可视的下边界坐标

        int _resetPosX = 0;     // X方向的偏移值
        // With a half width of 640, a right edge of 700 gives a shift of -60. The left check runs
        // second, so for a sprite wider than the screen the left-edge correction wins.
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
        else { 
            CloseClick(); 
        }
        // The flag is cleared on both paths, so a later open through the panel manager closes with
        // CloseClick again.
        isOpenedManually = false;
    }
}
