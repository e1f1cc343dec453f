/*
 * Typewriter effect subclass whose only member is an empty OnEnable.
 */
using UnityEngine;


public class TypewriterEffectEx : TypewriterEffect
{
	void OnEnable()
	{
		 
	}
}
