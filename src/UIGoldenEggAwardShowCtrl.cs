using UnityEngine;

/// <summary>
/// An empty MonoBehaviour with no behaviour of its own.
/// </summary>
public class UIGoldenEggAwardShowCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
