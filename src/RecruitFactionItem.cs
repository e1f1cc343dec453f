/*
 * Faction button that shows a selected marker and, when clicked, sends its faction number via
 * SendMessage to the method named by func on the handle object.
 */
using UnityEngine;

public class RecruitFactionItem : MonoBehaviour
{
    public int faction;
    public GameObject selected;
    public GameObject handle;
    public string func;

	public void SetInfo()
	{

	}

	public void SetSelect(bool state)
	{
		selected.SetActive(state);
	}

	void OnClick()
	{
		if (handle != null && func != null)
		{
			handle.SendMessage(func, faction);
		}
	}
}
