/*
 * Lays out the AnchorChild components found among its direct children in one horizontal row, 1
 * unit apart. The row is anchored either at the first child's recorded x and grows rightward, or
 * at the last child's recorded x and grows leftward. GetAnchorChild must fill the list before
 * Reposition does anything.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnchorWindow : MonoBehaviour 
{
	public bool isPaddingLeft = true;//是否左对齐，否则右对齐

	private const float betweenDis = 1f;//间距

	public List<AnchorChild> transformList = new List<AnchorChild>( );//子组件列表

	void Awake()
	{
		GetAnchorChild ();
	}

	public void GetAnchorChild()
	{
		transformList.Clear ();
		AnchorChild ac = null;
		for (var n = 0; n < transform.childCount; n++) 
		{
			ac = transform.GetChild (n).GetComponent<AnchorChild> ();
			if (ac != null)
			{
				transformList.Add (ac);
			}
		}

	}

	/// <summary>
	/// 调整位置
	/// </summary>
	public void Reposition()
	{
		if (transformList.Count == 0) 
			return;

		if (isPaddingLeft)
		{
			float posBegin = transformList[0].PosX;
			for (var n = 0; n < transformList.Count; n++) 
			{
	            transformList[n].SetPos();
				transformList[n].SetNewPos (posBegin);
				// Each child is moved to the cursor, but only active ones advance it by width plus
				// spacing; e.g. start 10 and widths 100 and 50 place the children at 10, 111 and
				// 162.
				if (transformList[n].gameObject.activeInHierarchy)
				{
					posBegin += betweenDis + transformList [n].sizeX;
				}
			}
		}
		else 
		{
			float posEnd = transformList[transformList.Count - 1].PosX;
			for (var n = transformList.Count; n  > 0; n--) 
			{
				transformList[n - 1].SetPos();
				transformList[n - 1].SetNewPos (posEnd);
				if (transformList[n - 1].gameObject.activeInHierarchy)
				{
					posEnd -= betweenDis + transformList [n - 1].sizeX;
				}
			}
		}

	}


}
