/*
 * Plays the dice roll animation. The model is created under this object on first use. Only the
 * children whose names contain the two-digit face are shown, then the clip plays, and after
 * duration seconds Invoke calls OnPlayEnd, which runs the stored callback and hides the model.
 */
using UnityEngine;

public class UIOperationHappyGoGameDiceAnima : MonoBehaviour {

	// 模型
	public GameObject diceModel;
	// 显示的骰子模型
	private GameObject showingDiceModel;
	// 骰子动画
	private Animation diceAnima;
	// 骰子播完的回调
	private VoidDelegate playEndCallback;
	// 骰子动画持续时间
	public float duration;
	// 骰子模型大小
	public Vector3 size;
	// 是否正在播放
	public bool isPlaying;

	// 播放骰子动画
	public void Play(int n, VoidDelegate _playEndCallback){
		// A call made during a roll is ignored, and its callback is dropped.
		if (isPlaying) {
			return;
		}
		if (showingDiceModel == null) {
			showingDiceModel = Instantiate<GameObject>(diceModel);
			showingDiceModel.transform.parent = transform;
			showingDiceModel.transform.localScale = size;
			showingDiceModel.transform.localEulerAngles = new Vector3(0, 180, 0);
			showingDiceModel.transform.localPosition = Vector3.zero;
			// Searches this object and all its children, which includes the model just created.
			diceAnima = GetComponentInChildren<Animation>();
		}
		showingDiceModel.SetActive(true);
		// Builds the face tag, e.g. n = 4 gives "04".
		string numStr = "0" + n;
		for (int i = 0; i < diceAnima.transform.childCount; i ++) {
			Transform t = diceAnima.transform.GetChild(i);
			t.gameObject.SetActive(t.name.Contains(numStr));
		}
		diceAnima.Play();
		Invoke("OnPlayEnd", duration);
		playEndCallback = _playEndCallback;
		isPlaying = true;
	}

	public void DestroyModel(){
		Destroy(showingDiceModel);
		showingDiceModel = null;
	}

	// 播完回调
	public void OnPlayEnd(){
		// The flag is cleared before the callback runs; the model is hidden after it.
		isPlaying = false;
		if (playEndCallback != null) {
			playEndCallback();
		}
		showingDiceModel.SetActive(false);
	}

}
