/*
 * Plain settings for a hero-material pick: a callback taking the chosen keys and an int, limits,
 * the needed count, and filter and preselected key lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SelectHeroMaterialData
{
	public Action<List<long>, int> _action = null;
	public int _limitHeroId = 0;
	public int _limitStar = 0;
	public int _limitCamp = 0;
	public int _needNum;
	public List<long> _filterHeroKey = null;
	public List<long> _selectedHeroKey = null;
	public int _itemIndex = 0;
	public int _lockType = 0;
}
