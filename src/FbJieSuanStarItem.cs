/*
 * Switches one star between its shining object and its gray object through IsShine.
 */
using UnityEngine;

public class FbJieSuanStarItem : MonoBehaviour
{
    public GameObject objShineStar, objGrayStar;
    private bool isShine;
    public bool IsShine
    {
        get
        {
            return isShine;
        }
        // Setting the value leaves exactly one of the two objects active. The getter returns the
        // stored flag without reading the objects.
        set
        {
            isShine = value;
            if (isShine)
            {
                objShineStar.SetActive(true);
                objGrayStar.SetActive(false);
            }
            else
            {
                objShineStar.SetActive(false);
                objGrayStar.SetActive(true);
            }
        }
    }
}
