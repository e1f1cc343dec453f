/*
 * Unity component whose Awake and Start hooks are empty, so attaching it does nothing.
 */
using UnityEngine;

public class DisableOnlyOnStandalone : MonoBehaviour
{
    void Awake()
    {
    }

    void Start()
    {
    }
}
