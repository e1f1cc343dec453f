/*
 * Stores a tip behavior's type, owning tip, transform and timer; Init and Update do nothing here
 * unless a derived behavior overrides them.
 */
using UnityEngine;


[System.Serializable]
public class BattleTipBehaviorBase
{
    public BehaviorType type;
    public BattleTip tipCtrl;
    public Transform tipTransfrom;
    public float tipTimer;

    public BattleTipBehaviorBase(BehaviorType t)
    {
        type = t;
    }

    public virtual void Init(BattleTip _tip)
    {

    }

    public virtual void Update(float deltaTime)
    {

    }
}
