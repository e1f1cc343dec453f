/*
 * Spawns boxes at random free marks in the level on a timer, giving each a level from 1 to 3 by a
 * weighted roll. The constructor reads the box config for the current wave, falls back to the
 * first config entry when none matches, and converts its millisecond values to seconds.
 * UpdateBoxGeneration must be called every frame with the elapsed battle time. A mark's id stays
 * nonzero while a box occupies it. DestroyBox clears that id and hands the object back to the
 * level manager's pool, and CreateBox draws from that pool first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BoxManager
{
    LevelManagerBattle levelManager;
    Transform boxRoot;
    int boxMarkCount;
    List<BoxAI> boxList = new List<BoxAI>();

    BattleBoxVO battleBoxTemp;
    public int box1Counter = 0;
    public int box2Counter = 0;
    public int box3Counter = 0;
    public int boxTotal = 0;

    float boxTime2 = 0;
    bool isInTime1 = true;
    float boxInterval = 0;
    float boxInterval1 = 0;
    float boxInterval2 = 0;
    float boxTimer = 0;

    public BoxManager(LevelManagerBattle lm)
    {
        levelManager = lm;
        // At least one mark is required. The parent of the first mark becomes the root for newly
        // built box objects.
        boxMarkCount = levelManager.levelInfo.boxMarkList.Count;
        boxRoot = levelManager.levelInfo.boxMarkList[0].transform.parent;

        battleBoxTemp = BattleBoxVODataCenter.GetTemplateVO(Main.waveID, true);
        if (battleBoxTemp == null)
        {
            battleBoxTemp = BattleBoxVODataCenter.instance.array[0]; // 加入一套默认配置
        }

        // Config times are in milliseconds, so a time2 of 30000 becomes 30 seconds here.
        boxTime2 = battleBoxTemp.time2 / 1000f;
        isInTime1 = true;
        boxInterval1 = battleBoxTemp.interval1 / 1000f;
        boxInterval2 = battleBoxTemp.interval2 / 1000f;
        boxInterval = boxInterval1;
    }

    public void Release()
    {
        isInTime1 = true;
        boxInterval = boxInterval1;

        foreach (var box in boxList)
        {
            if (box != null)
            {
                // Passing false skips List.Remove, because removing items while the foreach runs
                // would throw. The list is cleared once the loop ends instead.
                DestroyBox(box, false);
            }
        }
        boxList.Clear();
    }

    public void DestroyBox(BoxAI boxAI, bool removeList = true)
    {
        // Resetting the mark id to 0 lets GenerateBox choose this mark again.
        boxAI.boxMark.id = 0;
        boxAI.boxMark = null;
        boxAI.gameObject.SetActive(false);
        levelManager.BackupGameObjectToQueue(boxAI.boxTemp.boxID, boxAI.gameObject);
        if (removeList)
            boxList.Remove(boxAI);
    }

    public void UpdateBoxGeneration(float battleTime)
    {
        // From boxTime2 seconds of battle onward, the spawn interval switches to interval2.
        if (isInTime1 && boxTime2 <= battleTime)
        {
            boxInterval = boxInterval2;
        }

        boxTimer += Time.deltaTime;
        if (boxTimer >= boxInterval)
        {
            // Subtracting keeps the overshoot instead of zeroing it. With an interval of 5 and a
            // timer of 5.3, the next box comes 4.7 seconds later. At most one box spawns per call.
            boxTimer -= boxInterval;
            GenerateBox();
        }
    }

    void GenerateBox()
    {
        int index = UnityEngine.Random.Range(0, boxMarkCount);
        BoxMark mark = levelManager.levelInfo.boxMarkList[index];

        int searchTimes = 0;
        // Probes linearly from a random start, wrapping at the end of the list. When every mark is
        // taken, it returns without spawning once all of them have been checked.
        while (mark.id != 0)
        {
            if (searchTimes >= boxMarkCount)
            {
                return;
            }
            index = (index + 1) % boxMarkCount;
            mark = levelManager.levelInfo.boxMarkList[index];
            searchTimes++;
        }

        // 计算宝箱等级
        int boxId = CalculateBoxID();
        mark.id = boxId;
        CreateBox(mark);
    }

    int CalculateBoxID()
    {
        // The roll is compared with cumulative weights in ten-thousandths. With weight1 3000 and
        // weight2 5000, rolls 0–2999 give 1, 3000–7999 give 2, and 8000–9999 give 3.
        int roll = UnityEngine.Random.Range(0, 10000);
        int result = 0;
        if (roll < battleBoxTemp.weight1)
        {
            result = 1;
            box1Counter++;
        }
        else if (roll < battleBoxTemp.weight1 + battleBoxTemp.weight2)
        {
            result = 2;
            box2Counter++;
        }
        else
        {
            result = 3;
            box3Counter++;
        }
        boxTotal++;

        return result;
    }

    public BoxAI CreateBox(BoxMark mark)
    {
        if (mark == null)
            return null;

        // The mark id set by GenerateBox is the pool key used here. When nothing is pooled, a bare
        // object is built under the box root on the Enemy layer.
        GameObject obj = levelManager.RestoreGameObjectFromQueue(mark.id);
        if (obj == null)
        {
            obj = new GameObject();
            obj.transform.parent = boxRoot;
            obj.transform.localScale = Vector3.one;
            obj.layer = LayerMask.NameToLayer("Enemy");
        }
        obj.transform.position = mark.transform.position;

        obj.name = mark.name + mark.id.ToString() + "_" + boxTotal.ToString();
        var boxAI = obj.GetComponent<BoxAI>();
        if (boxAI == null)
        {
            boxAI = obj.AddComponent<BoxAI>();
        }
        boxList.Add(boxAI);
        boxAI.isCampHero = false;
        boxAI.boxMark = mark;
        boxAI.Init(mark.id);
        return boxAI;
    }
}
