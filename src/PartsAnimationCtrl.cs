/*
 * Plays a one-shot entrance tween on this object's local X or Y position, or on its uniform local
 * scale, chosen by partsAnimationMode. Start shifts the object away by partsAnimationDValue, or
 * sets its scale to that value, and saves that start pose. Update then moves it back to its placed
 * position, or to scale 1, over partsAnimationTime. A click on clickObject, wired through
 * PartsAnimationMountCtrl, calls ResetAnimation to restore the start pose and replay.
 */
using UnityEngine;

public class PartsAnimationCtrl : MonoBehaviour
{
	#region private

	public enum PartsAnimationMode
	{		
		XAxisAnimation,
		YAxisAnimation,
		ScaleAnimation,
	}


	#endregion

	#region Public
	public PartsAnimationMode partsAnimationMode;
	public GameObject clickObject;   
	public float partsAnimationDValue;
	public float partsAnimationTime;
	public AnimationCurve partsAnimationCurve;
	public bool isEditorPlay;

	#endregion

    #region Private Functions

	private float timer;
	private bool playOver;

	/// <summary>
	/// These hold the shifted start and the original resting coordinate for the active axis, and
	/// are filled by Start.
	/// </summary>
	private float flyStartPos;
	private float flyEndPos;

	//缩小动画
	private float scaleStartValue;

	//初始位置
	private Vector3 initVectorValue;

	/// <summary>
	/// init animation value
	/// </summary>
	void Start () 
	{
		playOver = false;
		timer = 0;

		#region reset animation when click

		if(null != clickObject)
		{
			//是同一个对象、每点击一次复位
			PartsAnimationMountCtrl.Get(clickObject).onClick += OnResetClick;
		}

		#endregion

		switch(partsAnimationMode)
		{
			case PartsAnimationMode.XAxisAnimation:
				// The current position becomes the end point, so the object must already sit at
				// its target when Start runs. For example, DValue 100 at x 20 starts at 120 and
				// flies back to 20.
				flyStartPos = transform.localPosition.x + partsAnimationDValue;
				flyEndPos = transform.localPosition.x;

				//保存初始坐标
				initVectorValue = new Vector3(flyStartPos, transform.localPosition.y, transform.localPosition.z);

				//设置初始坐标
				transform.localPosition = initVectorValue;
				break;

			case PartsAnimationMode.YAxisAnimation:
				flyStartPos = transform.localPosition.y + partsAnimationDValue;
				flyEndPos = transform.localPosition.y;

				//保存初始坐标
				initVectorValue = new Vector3(transform.localPosition.x, flyStartPos, transform.localPosition.z);

				//设置初始坐标
				transform.localPosition = initVectorValue;
				break;               
			case PartsAnimationMode.ScaleAnimation:
				// Scale mode always tweens from DValue to 1, whatever scale the object was given
				// in the scene.
				scaleStartValue = partsAnimationDValue;

				//保存初始坐标
				initVectorValue = new Vector3(scaleStartValue, scaleStartValue, scaleStartValue);                

				//设置初始坐标
				transform.localScale = initVectorValue;
				break;
		}      
	}

    /// <summary>
    /// Restores the pose saved in Start and restarts the timer. If called before Start, it applies
    /// a zero vector.
    /// </summary>
    public void ResetAnimation()
    {
        playOver = false;
        timer = 0;

        if (partsAnimationMode == PartsAnimationMode.ScaleAnimation)
        {
            transform.localScale = initVectorValue;
        }
        else
        {
            transform.localPosition = initVectorValue;
        }
    }

	void Update () 
	{
		if(playOver)
		{
			return;
		}

        // Frame time is capped at 0.04 s so a long hitch cannot jump the tween forward; with 0.1 s
        // frames the tween runs slower in real time.
        float deltaTime = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;

        timer += deltaTime;

        // Progress is normalized and held at 1: with partsAnimationTime 0.5 and timer 0.2, value
        // is 0.4.
        float value = timer < partsAnimationTime ? timer/ partsAnimationTime : 1;

        Vector3 targetVec = Vector3.one;

        switch (partsAnimationMode)
		{
			case PartsAnimationMode.XAxisAnimation:

				targetVec = transform.localPosition;

				// An empty curve falls back to linear progress; otherwise the curve's value scales
				// the distance to travel.
				targetVec.x = flyStartPos + (flyEndPos - flyStartPos) * (partsAnimationCurve.length > 0 ? partsAnimationCurve.Evaluate(value) : value);
				transform.localPosition = targetVec;
				break;

			case PartsAnimationMode.YAxisAnimation:
				targetVec = transform.localPosition;

				targetVec.y = flyStartPos+ (flyEndPos - flyStartPos) * (partsAnimationCurve.length > 0 ? partsAnimationCurve.Evaluate(value) : value);
				transform.localPosition = targetVec;
				break;


			case PartsAnimationMode.ScaleAnimation:
				targetVec = transform.localScale;

				targetVec.x = scaleStartValue+ (1- scaleStartValue) * (partsAnimationCurve.length > 0 ? partsAnimationCurve.Evaluate(value) : value);
				targetVec.y = scaleStartValue+ (1- scaleStartValue) * (partsAnimationCurve.length > 0 ? partsAnimationCurve.Evaluate(value) : value);
				targetVec.z = scaleStartValue+ (1- scaleStartValue) * (partsAnimationCurve.length > 0 ? partsAnimationCurve.Evaluate(value) : value);
               
				transform.localScale = targetVec;                
				break;
		}
      
        // The final pose is already drawn once value reaches 1; playOver is set only after timer
        // goes past the time.
        if (timer > partsAnimationTime)
		{
			playOver = true;
		}

	}

	private void OnResetClick()
	{
		ResetAnimation();
	}

	#endregion
}
