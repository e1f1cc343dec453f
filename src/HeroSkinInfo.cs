/*
 * Bundles a hero id, its server skin record, skin template and index.
 */
using UnityEngine;

public class HeroSkinInfo
{
	public long heroId;
	public HeroSkin skinServer;
	public skinTemplateVO skinTemp;
	public int index;
}
