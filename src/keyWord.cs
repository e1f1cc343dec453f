/*
 * Serializable pairing of an id with a single word string.
 */
using System;

[Serializable]
public class keyWord
{
	public int id;
	public string word;
}
