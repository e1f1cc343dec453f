/*
 * Rotates the displayed hero model about its vertical axis while dragging, adding to the angle
 * across drags.
 */
using UnityEngine;

/// <summary>
/// 英雄进阶升级结果呈现面板中对于英雄模型的旋转
/// </summary>

public class HeroModelRotate : MonoBehaviour
{
	//模型对象---HeroInfoPanel中调用赋值
	[HideInInspector]
	public Transform rotateObject;
	
	//当前旋转角度
	private float curAngle = 0;
	//拖动参数
	public float dragRoateFactor = 1;
	
	void Start()
	{
		rotateObject = DisplayModelManager.instance.showModelCtrl.transform;
	}
	
	void OnDestroy()
	{
		rotateObject = null;
	}

    void OnDrag(Vector2 delta)
    {
        // Dragging right by 10 at factor 1 turns the model to -10 degrees.
        curAngle -= delta.x * dragRoateFactor;
        rotateObject.localEulerAngles = new Vector3(0, curAngle, 0);
    }

	/// <summary>
	/// 重置默认弧度
	/// </summary>
	public void Reset()
	{
		curAngle = 0;
	}
}
