/*
 * Splits a string into plain text runs and {number} expression tokens, then shows the text through
 * pooled UILabel objects and the tokens through pooled UISprite objects laid out left to right.
 * SetText drives each pass. InitData returns every shown label and sprite to its cache and resets
 * the layout cursor, ParseSymbol fills labelTypeList in source order, and ShowSymbol builds
 * widgets from that list. With isHaveTypeWriter set, sprites are hidden and queued in effectList,
 * and MakeTypeWriterEffect reveals them one at a time, each finish callback starting the next.
 * PlayToEnd cuts that chain short.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ExpressionAndTextCtrl : MonoBehaviour
{
	public GameObject labelPrefab;
	public GameObject spritePrefab;
	public bool isHaveEffect;
	public bool isHaveTypeWriter;
	public UITexture back;
	public int backHeight;
	/// <summary>
	/// Layout cursor for the next sprite in local units. InitData resets it to 0 and
	/// CreateExpression advances it.
	/// </summary>
	private int positionX;
	private int positionY;
	public int cellHeight = 30;
	public int MaxLineWidth = 100;
	public int spriteSize = 40;//表情的宽高
	public int fontSize = 18;//文字的大小
	public Color fontColor = Color.white;//文字的颜色
	public Color effectColor = Color.white;//边缘的颜色
	/// <summary>
	/// The typewriter component last set up by MakeTypeWriterEffect. PlayToEnd reads it to tell
	/// whether a reveal is still running.
	/// </summary>
	private TypewriterEffectEx writer;
	private List<string> expCharSymbolList = new List<string>();//描述的表情标识
	private List<UILabel> characterCacheList = new List<UILabel>();//文字的标签
	private List<GameObject> expressionCacheList = new List<GameObject>();//存储表情对象的列表

	/// <summary>
	/// Widgets shown by the current SetText pass. InitData moves them back into the cache lists and
	/// hides them.
	/// </summary>
	private List<UILabel> curCharacterList = new List<UILabel>();
	private List<GameObject> curexpressionList = new List<GameObject>();

	private List<LabelType> labelTypeList = new List<LabelType>();

	/// <summary>
	/// Widgets waiting to be revealed in order when isHaveTypeWriter is set.
	/// </summary>
	private Queue<UIWidget> effectList = new Queue<UIWidget>();

	private string colorBackStr = "[-]";
	private string curColorStr = string.Empty;

	/// <summary>
	/// The recognised tokens are {0} through {49}. CreateExpression looks tokens up here, so tokens
	/// such as {50} or {07} fall back to plain text.
	/// </summary>
	private void InitSymbolList()
	{
		expCharSymbolList.Clear();
		for (int i = 0; i < 50; i++)
		{
			string item = "{" + i + "}";
			expCharSymbolList.Add(item);
		}
	}

	/// <summary>
	/// Must run before ParseSymbol, because the parse and show steps append to labelTypeList and
	/// effectList, which are emptied here.
	/// </summary>
	private void InitData()
	{
		positionX = 0;
		positionY = 0;
		effectList.Clear();
		labelTypeList.Clear();
		InitSymbolList();

		// The background starts at its base height, and the create methods size or grow it from
		// there.
		if (back != null)
		{
			back.height = backHeight;
		}

		// Recycling the current lists here lets CreateCharacter and CreateExpression reuse objects
		// instead of instantiating new ones on each call.
		while (curCharacterList.Count > 0)
		{
			UILabel titem = curCharacterList[0];
			curCharacterList.Remove(titem);
			characterCacheList.Add(titem);
			titem.gameObject.SetActive(false);
		}

		while (curexpressionList.Count > 0)
		{
			GameObject exitem = curexpressionList[0];
			curexpressionList.Remove(exitem);
			expressionCacheList.Add(exitem);
			exitem.SetActive(false);
		}
	}

	public void SetText(string tempContent)
	{
		InitData();
		ParseSymbol(tempContent);
		ShowSymbol(labelTypeList);
	}

	/// <summary>
	/// Null or empty input adds nothing. The pattern matches braces around one or more digits. For
	/// each match, the text before it becomes a Character entry and the token becomes an Expression
	/// entry, and the tail is then cut after the token. For example, "hi{3}yo" gives "hi", "{3}"
	/// and "yo".
	/// </summary>
	private void ParseSymbol(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return;
		}
		int start = 0;
		int end = 0;
		string sourceString;
		string leaveString = value;
		string pattern = "\\{\\d\\d*\\}";
		System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(value, pattern);
		if (matches.Count > 0)
		{
			string matchValue;
			foreach (System.Text.RegularExpressions.Match match in matches)
			{
				matchValue = match.Value;
				// Earlier matches have already been cut away and the text between matches holds no
				// token, so the first occurrence in the tail is this match.
				start = leaveString.IndexOf(matchValue);
				end = start + matchValue.Length;
				if (start > -1)
				{
					sourceString = leaveString.Substring(0, start);
					if (!string.IsNullOrEmpty(sourceString))
					{
						labelTypeList.Add(new LabelType(sourceString, TextType.Character));
					}
					if (!string.IsNullOrEmpty(matchValue))
					{
						labelTypeList.Add(new LabelType(matchValue, TextType.Expression));
					}
					leaveString = leaveString.Substring(end);
				}
			}
			if (!string.IsNullOrEmpty(leaveString))
			{
				labelTypeList.Add(new LabelType(leaveString, TextType.Character));
			}
		}
		else
		{
			// With no tokens, the whole string becomes one text run.
			labelTypeList.Add(new LabelType(leaveString, TextType.Character));
		}
	}

	/// <summary>
	/// Builds widgets in parse order, so sprite layout follows the order of the text. Only the
	/// first queued widget is started here; the rest chain through MakeTypeWriterEffect callbacks.
	/// </summary>
	private void ShowSymbol(List<LabelType> list)
	{
		foreach (LabelType item in list)
		{
			switch (item.textType)
			{
				case TextType.Character:
					curColorStr = string.Empty;
					CreateCharacter(item.labelText);
					break;

				case TextType.Expression:
					CreateExpression(item.labelText);
					break;
			}
		}
		if (isHaveTypeWriter && effectList.Count > 0)
		{
			MakeTypeWriterEffect(effectList.Dequeue());
		}
	}

	/// <summary>
	/// A cached label is reused as it is. Colour, font size and outline are set only when a label
	/// is first instantiated, so changes to fontColor or fontSize reach new labels only. Labels get
	/// no layout position here.
	/// </summary>
	private void CreateCharacter(string value)
	{
		UILabel label;
		if (characterCacheList.Count > 0)
		{
			label = characterCacheList[0];
			characterCacheList.Remove(label);
			label.gameObject.SetActive(true);
			curCharacterList.Add(label);
		}
		else
		{
			GameObject obj = Instantiate(labelPrefab) as GameObject;
			obj.transform.parent = gameObject.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
			label = obj.GetComponent<UILabel>();
			label.color = fontColor;
			label.fontSize = fontSize;
			if (isHaveEffect)
			{
				label.effectStyle = UILabel.Effect.Outline;
				label.effectColor = effectColor;
			}
			else
			{
				label.effectStyle = UILabel.Effect.None;
			}
			obj.SetActive(true);
			curCharacterList.Add(label);
		}

		if (label != null)
		{
			label.text = value;
			// Sizes the background to this label, using the label width plus 36. This overwrites
			// any height that CreateExpression added earlier for wrapped sprite rows.
			if (back != null)
			{
				back.height = label.height + backHeight;
				back.width = label.width + 36;
			}
		}
	}

	private void CheckColor(string value)
	{
		int start = value.IndexOf("[");
		int end = value.IndexOf("]");
		if (start > -1 && start + 7 == end && end > value.IndexOf(colorBackStr))//满足【****】且【-】的队尾下标不大于当前【】下标
		{
			curColorStr = value.Substring(start, 8);
		}
	}

	/// <summary>
	/// A token that is not in {0}..{49} is shown as text instead.
	/// </summary>
	private void CreateExpression(string value)
	{
		int expressionIndex = expCharSymbolList.IndexOf(value);
		if (expressionIndex > -1)
		{
			GameObject obj;
			if (expressionCacheList.Count > 0)
			{
				obj = expressionCacheList[0];
				expressionCacheList.Remove(obj);
				obj.SetActive(true);
			}
			else
			{
				obj = Instantiate(spritePrefab) as GameObject;
				obj.transform.parent = gameObject.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			UISprite sprite = obj.GetComponent<UISprite>();
			// The sprite name is the token itself, braces included.
			sprite.spriteName = value;
			sprite.width = sprite.height = spriteSize;
			// With the defaults (spriteSize 40, MaxLineWidth 100), sprites sit at x 0 and x 40.
			// The third gives 80 + 40 = 120 > 100, so it moves to x 0, y -30, and the background
			// grows by backHeight.
			if (positionX + sprite.width > MaxLineWidth)
			{
				positionX = 0;
				positionY -= cellHeight;
				if (back != null)
				{
					back.height += backHeight;
				}
			}
			obj.transform.localPosition = new Vector3(positionX, positionY, 0);
			positionX += sprite.width;
			curexpressionList.Add(obj);

			// Hidden now so that MakeTypeWriterEffect can show it when its turn in the queue
			// comes.
			if (isHaveTypeWriter)
			{
				effectList.Enqueue(sprite);
				sprite.gameObject.SetActive(false);
			}
		}
		else
		{
			CreateCharacter(value);
		}
	}

	/// <summary>
	/// Shows the widget. A label gets a TypewriterEffectEx at 25 characters per second, whose
	/// finish callback starts the next queued widget. Any other widget fades its alpha from 0 to 1
	/// over 0.1 s through UIAnimCenter, with the same chaining.
	/// </summary>
	private void MakeTypeWriterEffect(UIWidget widget)
	{
		widget.gameObject.SetActive(true);
		UILabel label = widget.GetComponent<UILabel>();
		if (label != null)
		{
			writer = label.GetComponent<TypewriterEffectEx>();
			if (writer == null)
			{
				writer = label.gameObject.AddComponent<TypewriterEffectEx>();
			}
			// Clearing first stops a reused component from also firing callbacks registered in an
			// earlier pass.
			writer.onFinished.Clear();
			EventDelegate.Add(writer.onFinished, delegate()
			{
				writer.fadeInTime = 0.5f;
				if (effectList.Count > 0)
				{
					MakeTypeWriterEffect(effectList.Dequeue());
				}
			});
			writer.fadeInTime = 0.5f;
			writer.charsPerSecond = 25;
			writer.ResetToBeginning();
		}
		else//表情不存在淡入效果因此喜爱需要单独写代码计算
		{
			VoidDelegate effectCallBack = null;
			effectCallBack = delegate()
			{
				if (effectList.Count > 0)
				{
					MakeTypeWriterEffect(effectList.Dequeue());
				}
			};
			// All sprites pass this component's instance ID, but UIAnimCenter keys its entries by
			// ID and transform together, so each sprite gets its own fade.
			UIAnimCenter.StartAnim(GetInstanceID(), widget.transform, 0f, 1f, CurveMethod.Alpha_EaseIn, 0.1f, effectCallBack, false);
		}
	}

	/// <summary>
	/// Returns true when no typewriter is running, either because none was ever set up or because
	/// it is inactive. Otherwise it drops the finish callback so the chain stops, completes the
	/// text at once, shows every still-queued widget without fading, and returns false.
	/// </summary>
	public bool PlayToEnd()
	{
		if (writer == null)
		{
			return true;
		}
		else
		{
			if (writer.isActive)
			{
				writer.onFinished.Clear();
				writer.Finish();
				while (effectList.Count > 0)
				{
					effectList.Dequeue().gameObject.SetActive(true);
				}
				return false;
			}
			else
			{
				return true;
			}
		}
	}
}
