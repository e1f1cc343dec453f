/*
 * Runs a timed tap game. Bubbles spawn at random spots, and tapping them moves a score toward 100.
 * Each frame, Update uses a clamped time step to return finished bubbles to their pools and to
 * spawn new ones. Tapping a black bubble starts a pause that clears the field, and reaching the
 * maximum score ends the game. Bubbles and floating score labels are pooled in paired active and
 * inactive lists, so instances are reused rather than destroyed. Play only begins after the start
 * tip calls OnGameStartTipEnd.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHaremGameTouchPanel : UIPanelCtrlBase
{
	public static ModelAnimation[] animationArrayCheer = new ModelAnimation[2]
	{
		new ModelAnimation(AniType.ChuSheng01, 0, true),
		new ModelAnimation(AniType.DaiJi01, 4)
	};

	public static ModelAnimation[] animationArrayDismay = new ModelAnimation[2]
	{
		new ModelAnimation(AniType.ChuSheng01, 0, true),
		new ModelAnimation(AniType.DaiJi01, 4)
	};

	public static ModelAnimation[] animationArrayShy = new ModelAnimation[2]
	{
		new ModelAnimation(AniType.ChuSheng01, 0, true),
		new ModelAnimation(AniType.DaiJi01, 4)
	};

	public UILabel comboTimesLabel;

	public UILabel scoreLabel;

	public UIHaremGameTouchStartTip startTip;

	public UIHaremGameTouchBubble redBubblePrefab;

	public UIHaremGameTouchBubble blackBubblePrefab;

	public UIHaremGameTouchScore scorePrefab;

	/// <summary>
	/// Always clamped to the range 0..MAX_SCORE by OnBubbleClicked.
	/// </summary>
	private int score;

	private int comboTimes;

	/// <summary>
	/// Starts at 0, so the first bubble spawns on the first running frame once the start tip
	/// finishes.
	/// </summary>
	private float bornInterval;

	/// <summary>
	/// Reset to 0 when a punishment begins, so during a punishment it measures time since the black
	/// bubble was tapped.
	/// </summary>
	private float timer;

	private float bornTimer;

	private float startTimer;

	private bool isGameStarted;

	private bool isWin;

	private bool isBlackBubblePunishing;

	/// <summary>
	/// Counts taps on the shy spot since the last bubble tap; OnBubbleClicked clears it.
	/// </summary>
	private int shyClickedTimes;

	private List<UIHaremGameTouchBubble> activeRedBubbleList = new List<UIHaremGameTouchBubble>(10);

	private List<UIHaremGameTouchBubble> inactiveRedBubbleList = new List<UIHaremGameTouchBubble>(10);

	private List<UIHaremGameTouchBubble> activeBlackBubbleList = new List<UIHaremGameTouchBubble>(10);

	private List<UIHaremGameTouchBubble> inactiveBlackBubbleList = new List<UIHaremGameTouchBubble>(10);

	private List<UIHaremGameTouchScore> activeScoreList = new List<UIHaremGameTouchScore>(5);

	private List<UIHaremGameTouchScore> inactiveScoreList = new List<UIHaremGameTouchScore>(5);

	public const int RED_BUBBLE_SCORE = 10;

	public const int BLACK_BUBBLE_SCORE = 20;

	public const int MAX_SCORE = 100;

	public float bubbleBornMinInterval = 3f;

	public float bubbleBornMaxInterval = 5f;

	/// <summary>
	/// Chance in percent, from 1 to 100, that a spawned bubble is black; the rest are red.
	/// </summary>
	public int redBubbleBProbability = 50;

	public int bornRegionW = 400;

	public int bornRegionH = 400;

	public float blackBubblePuishDuration = 1f;

	public const int SHY_CLICK_TIMES = 5;

	/// <summary>
	/// Resets all game state and starts the start tip. The game stays idle until the tip's callback
	/// sets isGameStarted.
	/// </summary>
	protected override void _OnOpen(params object[] obj)
	{
		base.enabled = true;
		score = 0;
		comboTimes = 0;
		SetScoreAndCombo();
		startTip.Play(OnGameStartTipEnd);
		isWin = false;
		isGameStarted = false;
		isBlackBubblePunishing = false;
		shyClickedTimes = 0;
		UIPanelManagerGlobal.StopClickEffect();
		DisplayModelManager.SetBgColor(new Color(0.43f, 0.43f, 0.43f));
	}

	protected override void _OnResume()
	{
		base.enabled = true;
		UIPanelManagerGlobal.StopClickEffect();
		DisplayModelManager.SetBgColor(new Color(0.43f, 0.43f, 0.43f));
	}

	protected override void _OnPause()
	{
		// Disabling the component stops Update, which freezes the game while the panel is paused.
		base.enabled = false;
		UIPanelManagerGlobal.ResumeClickEffect();
		DisplayModelManager.SetBgColor(Color.white);
	}

	protected override void _OnClose()
	{
		base.enabled = false;
		UIPanelManagerGlobal.ResumeClickEffect();
		DisplayModelManager.SetBgColor(Color.white);
	}

	private void Update()
	{
		if (isGameStarted && !isWin)
		{
			// Caps the step at 0.04 s, so a long frame hitch cannot jump the timers forward by
			// more than one step.
			float deltaTime = 0.04f;
			deltaTime = ((Time.deltaTime > deltaTime) ? deltaTime : Time.deltaTime);
			timer += deltaTime;
			// While a punishment runs, the early return stops bubble recycling and spawning.
			if (isBlackBubblePunishing)
			{
				UpdateBlackBubblePunish();
				return;
			}
			bornTimer += deltaTime;
			UpdateRecycleBubbles(activeRedBubbleList, inactiveRedBubbleList);
			UpdateRecycleBubbles(activeBlackBubbleList, inactiveBlackBubbleList);
			UpdateBornBubbles();
		}
	}

	private void UpdateBornBubbles()
	{
		if (bornTimer >= bornInterval)
		{
			// Random.Range with ints excludes the upper bound, so the roll is 1..100. With a value
			// of 50, rolls 51..100 give red and 1..50 give black.
			if (UnityEngine.Random.Range(1, 101) > redBubbleBProbability)
			{
				GetBubble(activeRedBubbleList, inactiveRedBubbleList, redBubblePrefab);
			}
			else
			{
				GetBubble(activeBlackBubbleList, inactiveBlackBubbleList, blackBubblePrefab);
			}
			bornInterval = UnityEngine.Random.Range(bubbleBornMinInterval, bubbleBornMaxInterval);
			bornTimer = 0f;
		}
	}

	private void UpdateRecycleBubbles(List<UIHaremGameTouchBubble> activelist, List<UIHaremGameTouchBubble> inactivelist)
	{
		UIHaremGameTouchBubble bubble = null;
		// Decrementing i after RemoveAt checks the element that shifted into slot i, so no element
		// is skipped.
		for (int i = 0; i < activelist.Count; i++)
		{
			bubble = activelist[i];
			if (!bubble.isActive)
			{
				activelist.RemoveAt(i);
				inactivelist.Add(bubble);
				i--;
			}
		}
	}

	private void UpdateBlackBubblePunish()
	{
		if (timer >= blackBubblePuishDuration)
		{
			isBlackBubblePunishing = false;
		}
	}

	private UIHaremGameTouchBubble GetBubble(List<UIHaremGameTouchBubble> activeList, List<UIHaremGameTouchBubble> inactiveList, UIHaremGameTouchBubble prefab)
	{
		UIHaremGameTouchBubble bubble = null;
		if (inactiveList.Count == 0)
		{
			// Only new instances are parented and initialised; a pooled bubble already has both
			// done.
			bubble = Object.Instantiate(prefab);
			bubble.transform.parent = prefab.transform.parent;
			bubble.Init(this);
		}
		else
		{
			bubble = inactiveList[0];
			inactiveList.RemoveAt(0);
		}
		bubble.Reborn();
		activeList.Add(bubble);
		bubble.gameObject.SetActive(true);
		bubble.transform.localScale = Vector3.one;
		Vector3 position = Vector3.zero;
		// Gives an offset centred on the parent. With a width of 400, the int range is 0..399,
		// minus 200, which gives -200..199.
		position.x = UnityEngine.Random.Range(0, bornRegionW) - (bornRegionW >> 1);
		position.y = UnityEngine.Random.Range(0, bornRegionH) - (bornRegionH >> 1);
		bubble.transform.localPosition = position;
		return bubble;
	}

	private void KillActiveBubble(List<UIHaremGameTouchBubble> activeList, List<UIHaremGameTouchBubble> inactiveList)
	{
		UIHaremGameTouchBubble bubble = null;
		int i = 0;
		// The increment clause does i-- then i++, so i stays 0. Each pass kills and moves the
		// first element until the list is empty.
		for (; i < activeList.Count; i--, i++)
		{
			bubble = activeList[i];
			bubble.Kill();
			activeList.RemoveAt(i);
			inactiveList.Add(bubble);
		}
	}

	private void SetScoreAndCombo()
	{
		scoreLabel.text = score.ToString() + "/" + MAX_SCORE;
		comboTimesLabel.text = comboTimes.ToString();
	}

	private void Win()
	{
		isWin = true;
		UIHaremSinglePanel.GetInstance().DoSomethingAfterInteract();
		DisplayModelManager.instance.showModelCtrl.SetAnimaArray(animationArrayCheer);
		// Win sets isWin, so Update stops spawning and OnBubbleClicked ignores later taps.
		CloseClick();
	}

	private void BlackBubblePunish()
	{
		isBlackBubblePunishing = true;
		timer = 0f;
		// A bornInterval of 0 makes a bubble spawn on the first frame after the punishment ends.
		bornInterval = 0f;
		KillActiveBubble(activeRedBubbleList, inactiveRedBubbleList);
		KillActiveBubble(activeBlackBubbleList, inactiveBlackBubbleList);
		Debug.Log("todo: 黑球惩罚妹子动作");
	}

	private void ComboCheer()
	{
		if (comboTimes > 2)
		{
			Debug.Log("todo: 连击妹子欢呼动作");
		}
	}

	private void Shy()
	{
		Debug.Log("todo: 妹子害羞");
	}

	public void ShowScore(int num, Vector3 worldPos)
	{
		UIHaremGameTouchScore scoreCtrl = null;
		if (inactiveScoreList.Count == 0)
		{
			scoreCtrl = Object.Instantiate(scorePrefab);
			scoreCtrl.transform.parent = scorePrefab.transform.parent;
			scoreCtrl.transform.localScale = Vector3.one;
		}
		else
		{
			scoreCtrl = inactiveScoreList[0];
			inactiveScoreList.RemoveAt(0);
		}
		activeScoreList.Add(scoreCtrl);
		scoreCtrl.gameObject.SetActive(true);
		scoreCtrl.transform.position = worldPos;
		// The target point starts from the label's local position with x set to half the label's
		// width. It is then converted through the label's own localToWorldMatrix.
		Vector3 position = scoreLabel.transform.localPosition;
		position.x = scoreLabel.localSize.x * 0.5f;
		position = scoreLabel.transform.localToWorldMatrix.MultiplyPoint(position);
		scoreCtrl.Play(num, position);
	}

	public void HideScore(UIHaremGameTouchScore scoreCtrl)
	{
		scoreCtrl.gameObject.SetActive(false);
		activeScoreList.Remove(scoreCtrl);
		inactiveScoreList.Add(scoreCtrl);
	}

	public void OnGameStartTipEnd()
	{
		isGameStarted = true;
	}

	public void OnBubbleClicked(UIHaremGameTouchBubble b)
	{
		// Taps that arrive after a win change nothing.
		if (!isWin)
		{
			if (b.bubbleType == UIHaremGameTouchBubble.EmBubbleType.Red)
			{
				score += RED_BUBBLE_SCORE;
				comboTimes++;
				ShowScore(RED_BUBBLE_SCORE, b.transform.position);
				ComboCheer();
			}
			else
			{
				score -= BLACK_BUBBLE_SCORE;
				comboTimes = 0;
				ShowScore(-20, b.transform.position);
				BlackBubblePunish();
			}
			if (score < 0)
			{
				score = 0;
			}
			// Example: at 90, a red tap gives 100, so the score is pinned at 100 and Win runs. At
			// 10, a black tap gives -10, which is raised to 0.
			if (score >= MAX_SCORE)
			{
				score = MAX_SCORE;
				Win();
			}
			SetScoreAndCombo();
			shyClickedTimes = 0;
		}
	}

	public void OnShyPosClicked()
	{
		shyClickedTimes++;
		// Five shy taps in a row, with no bubble tap between them, trigger Shy and restart the
		// count.
		if (shyClickedTimes >= SHY_CLICK_TIMES)
		{
			shyClickedTimes = 0;
			Shy();
		}
	}
}
