/*
 * Shows speech bubbles over battle actors from two sources. Random bubbles take an actor's bubble
 * group, filter the bubble template table down to that group, pick one entry at random and show
 * it. Scripted dialogues are collected per wave and shown at once or after a countdown that Update
 * runs each frame. Both paths draw BubblingItem objects from one pool, in which inactive items are
 * free. The instance set in Awake is cleared in OnDestroy, so GetInstance returns null outside
 * that lifetime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pairs a scripted dialogue with the seconds left before it shows; Update counts it down.
/// </summary>
public class BubbleDialogueData{
	public BubbleDialogueTemplateVO tmpl;
	public float countdown;
}

public class BubblingMgr : MonoBehaviour {
    private static BubblingMgr instance=null;
	public GameObject bubblePreafab;
	/// <summary>
	/// Rebuilt by CheckBubblingTargetType on each group check, so it holds only the templates of
	/// the latest group.
	/// </summary>
	private List<BubbleTemplateVO> bubbleLibiary = new List<BubbleTemplateVO>();
	private List<BubblingItem> bubbleCacheList = new List<BubblingItem>();
	/// <summary>
	/// A linked list lets Update remove finished entries while it walks the list.
	/// </summary>
	LinkedList<BubbleDialogueData> waitingDlgList=new LinkedList<BubbleDialogueData>();
	List<BubbleDialogueTemplateVO> preparedDlgList=new List<BubbleDialogueTemplateVO>();
	/// <summary>
	/// Wave whose dialogues are in preparedDlgList; 0 is the reset value, so a wave ID of 0 never
	/// causes a rebuild.
	/// </summary>
	int preparedWaveId=0;

	float monsterTimer = 1f;
	float bossTimer = 15f;
	float heroTimer = 20f;

	public static BubblingMgr GetInstance(){
		return instance;
	}

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        ClearUnusedObjs();
        instance = null;
    }

	/// <summary>
	/// Destroys every pooled bubble, shown or not, then empties both lists before unloading unused
	/// assets.
	/// </summary>
	void ClearUnusedObjs(){
		for (int i = 0; i < bubbleCacheList.Count; i++)
		{
			BubblingItem tmpItem = bubbleCacheList[i];
			Destroy (tmpItem.gameObject);
		}
		bubbleLibiary.Clear ();
		bubbleCacheList.Clear ();
		Resources.UnloadUnusedAssets();
	}

	public void StartShowBubbling(BubbleDialogueOpenEvent tempEvent,int tempWaveID){	
		TryOpenBubbleDialogue(tempEvent,tempWaveID);
	}

	/// <summary>
	/// Resetting preparedWaveId makes the next TryOpenBubbleDialogue rebuild its list.
	/// </summary>
	public void StopShowBubbling()
	{
		waitingDlgList.Clear();
		preparedDlgList.Clear();
		preparedWaveId=0;
		ClearUnusedObjs ();
	}

	void CheckTimeShowMonsterBubbling()
	{
		// 检查怪物表是否为空  获取不规则气泡
		if (LevelManagerBattle.GetMonsterList ().Count>0) 
		{
			// Random.Range with ints excludes the maximum, so a list of 4 gives indexes 0 to 3.
			int randomIndex = Random.Range(0,LevelManagerBattle.GetMonsterList().Count);
			ActorAIBase ai = LevelManagerBattle.GetMonsterList()[randomIndex];	
			// A boss or unavailable pick ends the check with no retry; bosses get their bubbles
			// through CheckTimeShowBossBubbling.
			if (!ai.isBoss) 
			{
				if(ai.IsAvaliable()){
					CheckBubblingGroup(ai);
				}
			}
		}
	}

	public void CheckTimeShowBubbling(ActorAIBase enemy,int bubblingId=0){
		if(enemy.IsAvaliable()){
			// Goes through the coroutine so a monster's frequency delay is waited out first.
			StartCoroutine(IenCheckBubblingGroup(enemy));
		}
	}

	void CheckTimeShowBossBubbling()
	{
		ActorAIBase ai = LevelManagerBattle.curBossAI;
		if(ai!=null)
		{
			CheckBubblingGroup(ai);
		}
	}

	void CheckTimeShowHeroBubbling(){
		if (LevelManagerBattle.GetHeroList ().Count == 0) 
		{
			return;
		}	
		int	randomIndex = Random.Range(0,LevelManagerBattle.GetHeroList().Count);
		ActorAIBase ai = LevelManagerBattle.GetHeroList()[randomIndex];
		if (ai.IsAvaliable()) {
			CheckBubblingGroup (ai);
		}
	}

	/// <summary>
	/// Heroes give their group with no delay and monsters give their group plus frequencyTem in
	/// milliseconds. Other actor types return 0, which callers treat as "no bubbles".
	/// </summary>
	int GetBubbleGroupID(ActorAIBase actor,out int frequencyTime)
	{
		frequencyTime = 0;
		HeroAI heroAI = actor as HeroAI;
		if (heroAI != null) {
			return heroAI.heroTemp.bubbleGroupID;
		}
		MonsterAI monsterAI = actor as MonsterAI;
		if (monsterAI != null) {
			frequencyTime = monsterAI.enemyTemp.frequencyTem;
			return monsterAI.enemyTemp.bubbleGroupID;
		}
		return 0;
	}

	/// <summary>
	/// The delay from GetBubbleGroupID is ignored here, so the bubble shows at once.
	/// </summary>
	void CheckBubblingGroup(ActorAIBase actor){
		int waitTime = 0;
		int bubbleGroupID = GetBubbleGroupID (actor,out waitTime);
		if (bubbleGroupID <= 0) {return;}
		CheckBubblingTargetType(bubbleGroupID);
		int tempIndex = Random.Range(0, bubbleLibiary.Count);
		// Random.Range(0, 0) returns 0, so this check also catches an empty group.
		if(tempIndex>=bubbleLibiary.Count){return;}
		BubbleTemplateVO tempVO = bubbleLibiary[tempIndex];
		if(tempVO==null){return;}
		ShowCacheToCur().SetPosAndDes(tempVO.textID,actor);
	}
	
	IEnumerator IenCheckBubblingGroup(ActorAIBase actor){
		int waitTime = 0;
		int bubbleGroupID = GetBubbleGroupID (actor,out waitTime);
		if (bubbleGroupID <= 0) 
		{
			yield break;
		}
		// Milliseconds to seconds, e.g. 2500 becomes 2.5 s.
		yield return new WaitForSeconds(waitTime/1000f);
		// The shared list is filled only after the wait, so another call that refilled it during
		// the wait can't change which group is used.
		CheckBubblingTargetType(bubbleGroupID);
		int tempIndex = Random.Range(0, bubbleLibiary.Count);
		if(tempIndex>=bubbleLibiary.Count){
			yield break;
		}
		BubbleTemplateVO tempVO = bubbleLibiary[tempIndex];
		if(tempVO==null){
			yield break;
		}
		ShowCacheToCur().SetPosAndDes(tempVO.textID, actor);
	}
	
	/// <summary>
	/// Scans the whole template table on each call and keeps entries whose group matches exactly.
	/// </summary>
	void CheckBubblingTargetType(int tempBubblingID){	
		bubbleLibiary.Clear ();	
		for (int i = 0; i < BubbleTemplateVODataCenter.instance.array.Length; i++)
		{
			BubbleTemplateVO tmpTemplate = BubbleTemplateVODataCenter.instance.array[i];
			if(tmpTemplate.BubbleGroupID == tempBubblingID)
			{
				bubbleLibiary.Add(tmpTemplate);
			}			
		}
	}
	
	/// <summary>
	/// Returns the first inactive pooled item, or clones a new one when all are in use. The caller
	/// must activate it, which SetPosAndDes does; otherwise the same item is handed out again. The
	/// pool only grows until ClearUnusedObjs.
	/// </summary>
	BubblingItem ShowCacheToCur(){
		int cachedID = 0;
		bool isCacheReady = false;
		if (bubbleCacheList.Count > 0) {
			for (int i = 0; i < bubbleCacheList.Count; i++) {
				if (!bubbleCacheList[i].gameObject.activeSelf) {
					cachedID = i;
					isCacheReady=true;
					break;
				}
			}
			if(isCacheReady){
				return bubbleCacheList[cachedID];
			}else{
				return CloneToCacheList();
			}
		}else{
			return CloneToCacheList();
		}
	}
	
	BubblingItem CloneToCacheList(){
		BubblingItem tmpItem = CloneBubbleItem();
		bubbleCacheList.Add(tmpItem);
		return tmpItem;
	}
	
	BubblingItem CloneBubbleItem(){
		GameObject bubbling = Instantiate(bubblePreafab) as GameObject;
		// Parenting under the manager makes the bubbles part of its hierarchy. Local scale is
		// reset because reparenting keeps world scale.
		bubbling.transform.parent = transform;
		bubbling.transform.localScale = Vector3.one;
		return bubbling.GetComponent<BubblingItem>();
	}

	/// <summary>
	/// Wave dialogues are gathered once per wave ID. Only the StartBattle event starts them; other
	/// events just prepare the list.
	/// </summary>
	public void TryOpenBubbleDialogue(BubbleDialogueOpenEvent tempEvent, int tempWaveID){
		if(preparedWaveId!=tempWaveID){
			preparedDlgList.Clear();
			foreach(BubbleDialogueTemplateVO dlgTmpl in BubbleDialogueTemplateVODataCenter.instance.array){
				if(dlgTmpl.wave==tempWaveID){
					preparedDlgList.Add(dlgTmpl);
				}
			}
			preparedWaveId=tempWaveID;
		}
		if(tempEvent==BubbleDialogueOpenEvent.StartBattle){
			foreach(BubbleDialogueTemplateVO tmpl in preparedDlgList){
				StartBubbleDialogue(tmpl);
			}
		}
	}

	public void StartBubbleDialogue(BubbleDialogueTemplateVO tmpl){
		if(tmpl==null){
			return;
		}
		// openTime is in milliseconds, e.g. 1500 queues a 1.5 s countdown.
		if(tmpl.openTime<=0){
			ShowItem(tmpl);
		}else{
			BubbleDialogueData data=new BubbleDialogueData();
			data.tmpl=tmpl;
			data.countdown=tmpl.openTime/1000f;
			waitingDlgList.AddLast(data);
		}
	}

	void Update() {
		if(waitingDlgList.Count>0){
			LinkedListNode<BubbleDialogueData> curData=waitingDlgList.First;
			while(curData!=null){
				BubbleDialogueData data=curData.Value;
				data.countdown-=Time.deltaTime;
				if(data.countdown<=0){
					// The next node is read before Remove, because a removed node no longer links
					// to the rest of the list.
					LinkedListNode<BubbleDialogueData> tmp=curData;
					curData=curData.Next;
					waitingDlgList.Remove(tmp);
					ShowItem(data.tmpl);
				}else{
					curData=curData.Next;
				}
			}
		}
	}

	public void ShowItem(BubbleDialogueTemplateVO tmpl){
		if(tmpl==null){
			return;
		}
		// The first character of speaker picks the type and the text from index 2 on is the ID;
		// e.g. "1_205" gives monster 205. An unparsable ID stays 0 and is logged, and type digits
		// other than 1 to 3 show nothing.
		switch(tmpl.speaker[0]-'0'){
			case 1:
				int monsterID=0;
				int.TryParse(tmpl.speaker.Substring(2),out monsterID);
				if(monsterID==0){
					Debug.LogError("parse monsterID failed");
					return;
				}
				ActorAIBase monsterAI=LevelManagerBattle.instance.GetEnemyById(monsterID);
				if(monsterAI==null){
					return;
				}
				ShowCacheToCur().SetPosAndDes(tmpl.textID, monsterAI);
				break;
			case 2:
				int heroID=0;
				int.TryParse(tmpl.speaker.Substring(2),out heroID);
				if(heroID==0){
					Debug.LogError("parse heroID failed");
					return;
				}
				ActorAIBase heroAI=LevelManagerBattle.instance.GetHeroById(heroID);
				if(heroAI==null){
					return;
				}
				ShowCacheToCur().SetPosAndDes(tmpl.textID,heroAI);
				break;
			case 3:
				// The end point used is the one closest to the world origin.
				EndPointAI endPoint=LevelManagerBattle.FindClosestEndPoint(Vector3.zero);
				ShowCacheToCur().SetPosAndDes(tmpl.textID,endPoint);
				break;
			}
	}
}
