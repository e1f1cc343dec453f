/*
 * Serializable row of hero awakening data: a hero with its name, awaken level and stage, plus
 * material pairs and prompts.
 */
using System;

/// <summary>
/// 英雄成长树VO，附有英雄名称和觉醒等级
/// </summary>
[Serializable]
public class GrowupAwakenVO
{
    public int heroID;

    public string name;

    public int Awaken;

    public int stage;
    /// <summary>
    /// Each TypeN pairs with MaterialN by suffix.
    /// </summary>
    public int Type1;
    public int Material1;

    public int Type2;
    public int Material2;

    public int Type3;
    public int Material3;

    public int Type4;
    public int Material4;

    public int Type5;
    public int Material5;

    public string prompt1;
    public string prompt2;
    public string prompt3;
}
