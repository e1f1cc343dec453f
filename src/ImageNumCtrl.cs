/*
 * Shows an integer as a row of NGUI sprites, one child object per decimal digit, with each
 * sprite's name built from the digit and an optional prefix. ShowNum gathers the existing children
 * into gameObjectList, reactivates them and clears their atlas. SetCharacters then takes the
 * digits off lastNumber, reusing a child for each digit or creating one, and adds each width to
 * tipsWidth. SetCharacterPosition runs after it and reads that total to place the children that
 * were given an atlas. Update redraws on its own only while debug is set.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ImageNumCtrl : MonoBehaviour {

	public UIAtlas atlas;

	[HideInInspector]
	public int characterCount = 0;

	[HideInInspector]
	public float characterWitdh = 0;

	// the number of last time
	[HideInInspector]
	public int lastNumber = 0;
	// Store all character gameobjects
	public ArrayList gameObjectList = new ArrayList();

	//the pivot corrected offset
	public float tipsWidth = 0;
	public Vector3 offset;
	public ImageNumAnchor anchor = ImageNumAnchor.Center;

	private int lastTimeNum = 0;  

	public string textPreContent = string.Empty;

	public bool debug;

	public int showNumValue = 0;

	public UIWidget.Pivot spritePivot = UIWidget.Pivot.Center;

	public bool zeroStart = false;

	public bool SetSpriteScale = false;

	public int SpriteWidth = 0;

	public int SpriteHeight = 0;

	public bool SetSpriteDepth = false;

	public int SpriteDepth = 1;

	public bool SetInterval = false;

	public int IntervalWidth = 0;

	/// <summary>
	/// When debug is set, a change to showNumValue in the inspector redraws it; lastTimeNum holds
	/// the value last drawn, so an unchanged value is not rebuilt each frame.
	/// </summary>
	void Update () {
		if (debug == true) {
			if (lastTimeNum != showNumValue) {
				ShowNum(showNumValue);
			}
		}
	}

	public void ShowNum(int number){
		if (null == transform) {
			return;
		}
		showNumValue = number;
		int childCount = transform.childCount;
		gameObjectList.Clear ();
		// Every child is reactivated and its atlas cleared, so children left over from a longer
		// previous number keep no atlas and the layout pass skips them.
		for (int i = 0; i < childCount; i++) {
			GameObject obj = transform.GetChild (i).gameObject;
			if(obj != null){
				UISprite sp = obj.GetComponent<UISprite>();
				obj.SetActive(true);
				if(null != sp){
					sp.atlas = null;
				}
			}
			gameObjectList.Add(obj);
		}
		// SetCharacters divides lastNumber down to zero while reading digits, so it must be set
		// just before that call.
		this.lastNumber = number;
		SetCharacters();
		SetCharacterPosition();
		offset.x = 0;
		offset.y = 0;
		offset.z = 0;
		lastTimeNum = showNumValue;
	}
	/// <summary>
	/// The long is cast to int, so a value outside the int range is not shown as given.
	/// </summary>
	public void ShowNum(long number){
		this.ShowNum((int)number);
	}

	/// <summary>
	/// Sets the character position.
	/// </summary>
	private void SetCharacterPosition() {
		// Each placed child steps left by its own width (or by IntervalWidth), so index 0, the
		// ones digit, sits rightmost; with Center, two 20-wide digits and tipsWidth 40 give the
		// ones digit x = 20 - 20 + 10 = 10 and the tens digit x = 20 - 40 + 10 = -10.
		float lastLenth = 0;
		foreach(GameObject obj in this.gameObjectList) {
			UISprite sp = obj.GetComponent<UISprite> ();
			// A child without a UISprite ends the whole layout pass, not just that child.
			if (null == sp) {
				return;
			}
			sp.pivot = spritePivot;
			if (null == sp.atlas) {
				continue;
			}
			Vector3 pos = new Vector3(0, 0, -1);
			if(SetInterval == true){
				lastLenth = lastLenth + this.IntervalWidth;
			}else{
				lastLenth = lastLenth + sp.width;
			}
			switch(this.anchor) {
			  case ImageNumAnchor.Center:
				pos.x = ((this.tipsWidth)/2) - lastLenth + (sp.width / 2);
					break;
			  case ImageNumAnchor.Left:
				pos.x = (this.tipsWidth) - lastLenth;
					break;
			  case ImageNumAnchor.Right:
				pos.x = - lastLenth;
					break;
			}
			obj.transform.localPosition = pos;
		}
	}
	
	/// <summary>
	/// Combining a character group contains a number.
	/// </summary>
	private void SetCharacters() {
		// Digits are taken least significant first, so 305 fills indices 0, 1, 2 with 5, 0, 3; a
		// negative number fails both loop tests and adds no digits.
		int count = 0;
		this.tipsWidth = 0;
		this.characterCount = 0;
		this.characterWitdh = this.SpriteWidth;
		//If 0 there.
		if (this.lastNumber == 0) {
			// Zero draws a single digit but leaves characterCount at 0.
			this.SetCharacter(0, 0);
			return;
		}

		while((this.lastNumber % 10 > 0) || (this.lastNumber / 10 > 0)) {
			int theNumber = this.lastNumber % 10;
			this.SetCharacter(count, theNumber);
			this.lastNumber = this.lastNumber / 10;
			count++;
			this.characterCount++;
		}
	}
	
	/// <summary>
	/// Sets the character.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="number">Number.</param>
	private void SetCharacter(int index, int number) {
		// An index past the list creates a new child with a UISprite on this object's layer.
		if (index >= gameObjectList.Count) {
			GameObject theObj = new GameObject();
			theObj.transform.parent = this.transform;
			theObj.layer = gameObject.layer;
			theObj.AddComponent<UISprite>();
			theObj.transform.localPosition  = new Vector3(0,0,-20);
			theObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
			gameObjectList.Add(theObj);
		}
		var obj = gameObjectList[index] as GameObject;

		UISprite sprite = obj.GetComponent<UISprite>();
		if (sprite == null) {
			return;
		}
		obj.name = number.ToString();
		sprite.atlas = atlas;
		
		if(number > -1 && number < 10) {
			// Without zeroStart and with a prefix, names count from one: prefix "n0" turns 3 into
			// "n04", and 9 drops the prefix's last character to give "n10".
			string spriteName = string.Empty;
			// pre content (if only have number without zerostart, it will be useless)
				if(zeroStart == true){
					spriteName = textPreContent + number.ToString();
				}else{
					if(string.IsNullOrEmpty(textPreContent)){
						spriteName = number.ToString();
					}else{
						if(number != 9){
							spriteName = textPreContent + (number + 1).ToString();
						}else{
							spriteName = textPreContent.Substring(0,textPreContent.Length - 1) + (number + 1).ToString();
						}
					}
				}
			sprite.spriteName = spriteName;
			// tipsWidth sums each digit's width here, fixed or taken from the atlas, so that the
			// layout pass can align the whole row.
			if(SetSpriteScale == true){
				obj.transform.localScale = Vector3.one;
				obj.GetComponent<UISprite>().width = SpriteWidth;
				obj.GetComponent<UISprite>().height = SpriteHeight;
				tipsWidth = tipsWidth + SpriteWidth;
			}else{
				UISpriteData po = atlas.GetSprite(spriteName);
				Vector3 poNum = new Vector3(po.width,po.height,1);
				obj.transform.localScale = Vector3.one;
				obj.GetComponent<UISprite>().width = (int)poNum.x;
			    obj.GetComponent<UISprite>().height = (int)poNum.y;
				tipsWidth = tipsWidth +poNum.x;
				characterWitdh = SpriteWidth;
				characterWitdh = po.width;
			}	
			if(SetSpriteDepth == true){
				sprite.depth = SpriteDepth;
			}
		}
	}
}
