using UnityEngine;

/// <summary>
/// Hides its object again lifetime seconds after it was shown. A lifetime of 0 or less keeps the
/// object shown until someone hides it.
/// </summary>
public class DelayInactive : MonoBehaviour
{
	public float lifetime;
	private float shownTime;

	void OnEnable()
	{
		shownTime = 0f;
	}

	void Update()
	{
		if (lifetime <= 0f)
		{
			return;
		}
		shownTime += Time.deltaTime;
		if (shownTime >= lifetime)
		{
			gameObject.SetActive(false);
		}
	}
}
