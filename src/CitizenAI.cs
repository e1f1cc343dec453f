/*
 * Walks a pedestrian along a PathMark. InitPath builds a Pathfinding helper, places the walker at
 * the first road point and marks it ready, and Update then runs the logic for the current state.
 * In Move, MoveOnPath advances the helper by moveSpeed and copies its position onto the transform.
 * Past the path end it either restarts from the first road point when bLoop is set, or reports
 * false. LookTo is a separate helper that turns the walker toward a point a step at a time.
 */
using UnityEngine;
using System;
/// <summary>
/// 行人AI,小黄人安仔.
/// </summary>
public class CitizenAI : MonoBehaviour {

    public enum AnimState
    {
        None = 0,
        Idle,//待机
        Move,//行走
    }

    public AnimState curState = AnimState.None;
    private AnimState preState = AnimState.None;


    public float curPathDistance;

    //按寻路的节点移动至下一个节点.
    //针对移动时所使用的路径点.
    private Vector3 nextPathPosition;
    
    //移动路径百分百.
    private int percentDistanceOnPath;
    //行走所沿的路径
    public PathMark pathmark;
    //存放寻路对象的索引.
    private Pathfinding pathFinding;
    private bool isInit;

    //走到终点后是否从起点重新开始
    public bool bLoop = false;

    public float myDistance;       //当前距离
    public Vector3 myPosition;
    public float nextDistance;
    public Vector3 nextPosition;
    public float myPosToNextPosDistance;

    public float moveSpeed = 20;

    public void InitPath()
    {
        if (pathFinding == null)
            pathFinding = new Pathfinding();

        pathFinding.myPathMark = pathmark;
        pathFinding.myDistance = 0;
        pathFinding.pathLength = pathmark.pathLength;
        Vector3 startPos = pathmark.InterpPathByDistance(0.0f);
        pathFinding.GetMyPath(0, startPos);

        transform.position = pathmark.roadPoints[0].transform.position;
        curPathDistance = pathFinding.myDistance;
        isInit = true;
    }

    // Use this for initialization
    void Start()
    {
        InitPath();
    }

    void Update()
    {
        // Update does nothing until InitPath has set up the path helper.
        if (!isInit)
            return;

        switch (curState)
        {
            case AnimState.Idle:
                UpdateIdle();
                break;

            case AnimState.Move:
                UpdateMove();
                break;
        }
    }

    #region 状态逻辑

    private void SetState(AnimState state)
    {
        switch (state)
        {
            case AnimState.Idle:
                EnterIdle();
                break;
            case AnimState.Move:
                EnterMove();
                break;
        }
    }

    private void EnterMove()
    {
        transform.localRotation = Quaternion.identity;
    }

    private void EnterIdle()
    {
    }

    private void UpdateIdle()
    {

    }
    private void UpdateMove()
    {
        bool hasEndPath = MoveOnPath(moveSpeed);
        if (hasEndPath)
        {
            EnterIdle();
        }
    }

    #endregion

	/// <summary>
	/// Moves on path.
	/// </summary>
	/// <param name="speed">Speed.</param>
	private bool MoveOnPath(float speed)
	{
		pathFinding.MoveOnPath(speed);
        transform.position = pathFinding.myPosition;
        // The value only ever grows, so curPathDistance records the farthest distance reached even
        // if the helper's own value drops back.
        if (curPathDistance < pathFinding.myDistance)
            curPathDistance = pathFinding.myDistance;
		transform.localRotation = Quaternion.identity;

        // On a loop, the helper, the tracked distance and the transform all reset to the path
        // start before the path is rebuilt from there.
        if (curPathDistance > pathFinding.pathLength)
        {
            if (bLoop)
            {
                pathFinding.myDistance = 0;
                curPathDistance = pathFinding.myDistance;
                transform.position = pathmark.roadPoints[0].transform.position;
                pathFinding.GetMyPath(0, transform.position);
            }
            else
            {
                return false;
            }
        }
        return true;
	}

    public bool LookTo(Vector3 endPos)
    {
        Vector3 myDirection = endPos - transform.position;
        myDirection.y = 0;
        if (myDirection.Equals(Vector3.zero))
            return true;

        Quaternion newPos = Quaternion.LookRotation(myDirection);
        // Turns at most 360 degrees per second, so a half turn takes about half a second of
        // frames.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, newPos, 360.0f * Time.deltaTime);

        // Reports arrival once within one degree. It also returns true at once when the target is
        // directly above or below, since there is then no horizontal direction.
        if (Quaternion.Angle(newPos, transform.rotation) < 1.0f)
            return true;
        return false;
    }
}
