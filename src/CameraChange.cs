/*
 * Pans and zooms a camera from touch input, and plays a timed push by an offset taken from a
 * Transform, followed by a push back. ChangCameraPosition stores the Transform and starts the
 * forward move. Update translates the camera by that Transform's world position per second for
 * about one second. It then counts down backTime and runs the reverse translation for about one
 * second. One-finger drags move the camera, and two-finger pinches step the field of view one
 * degree per frame.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour
{
    public Camera MyCamera;
    private Transform objTrans;
    /// <summary>
    /// Seconds left before the return move starts; zero means no return is scheduled.
    /// </summary>
    private float backTime;

    private Vector3 SinglePosition;

    public bool moveTo;
    public bool moveBack;

    /// <summary>
    /// A single elapsed timer shared by both moves; each move resets it to zero once it reaches one
    /// second.
    /// </summary>
    private float time;

    public Vector2 vecOnePoint;
    public Vector2 vecTwoPoint;

    void Start()
    {
        SinglePosition = MyCamera.gameObject.transform.localPosition;
    }

    void Update()
    {
        if (moveTo)
        {
            time += Time.deltaTime;
            MyCamera.gameObject.transform.Translate(objTrans.position.x * Time.deltaTime, objTrans.position.y * Time.deltaTime, objTrans.position.z * Time.deltaTime);
            if (time >= 1.0f)
            {
                moveTo = false;
                time = 0;
            }
        }
        if (backTime > 0)
        {
            backTime -= Time.deltaTime;
            if (backTime <= 0)
            {
                backTime = 0;
                moveBack = true;
            }
        }
        if (moveBack)
        {
            time += Time.deltaTime;
            MyCamera.gameObject.transform.Translate(-objTrans.position.x * Time.deltaTime, -objTrans.position.y * Time.deltaTime, -objTrans.position.z * Time.deltaTime);
            if (time >= 1.0f)
            {
                moveBack = false;
                time = 0;
            }
        }

        #region 相机的移动+缩放
        // Only the first touch's Moved phase is checked here, but the pan amount comes from the
        // mouse axes, scaled by 5 × 0.02 = 0.1.
        if (Input.touchCount == 1)
        {
            //判断手指是否移动 
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                SinglePosition = MyCamera.gameObject.transform.position;
                MyCamera.gameObject.transform.position = new Vector3(SinglePosition.x - Input.GetAxis("Mouse X") * 5 * 0.02f, SinglePosition.y - Input.GetAxis("Mouse Y") * 5 * 0.02f, SinglePosition.z);
            }
        }
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                Vector2 nPointOne = Input.GetTouch(0).position;
                Vector2 nPointTwo = Input.GetTouch(1).position;

                //放大
                if (IsEnLarge(vecOnePoint, vecTwoPoint, nPointOne, nPointTwo))
                {
                    if (MyCamera.fieldOfView >= 30)
                    {
                        MyCamera.fieldOfView = MyCamera.fieldOfView - 1;
                    }
                }
                //缩小
                else
                {
                    if (MyCamera.fieldOfView <= 50)
                    {
                        MyCamera.fieldOfView = MyCamera.fieldOfView + 1;
                    }
                }
                // Saved for the next frame's comparison. On the first pinch frame, the previous
                // points are the inspector values or those left over from the last pinch.
                vecOnePoint = nPointOne;
                vecTwoPoint = nPointTwo;
            }

        }
        #endregion

    }

    public bool CheckBround()
    {
        return true;
    }

    //判断手指捏合动作 
    bool IsEnLarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Compares the finger distance before and after; equal distances count as zooming out.
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With the default backtime of 0, no return is scheduled and the camera stays at the pushed
    /// position.
    /// </summary>
    public void ChangCameraPosition(Transform trans, float backtime = 0)
    {
        objTrans = trans;
        backTime = backtime;
        moveTo = true;
    }
}
