/*
 * Holds a UI particle effect and starts it when PlayMasterEffect is called.
 */
using UnityEngine;

public class EquipmentMasterAnimEffect : MonoBehaviour
{
	public UIParticleEffect masterEffect;

	public void PlayMasterEffect()
	{
		this.masterEffect.Play();
	}
}
