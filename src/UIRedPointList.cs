/*
 * Hides the marker object when the component wakes; eventKeys is exposed only as a field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPointList : MonoBehaviour {

	public GameObject redPointImage;

    public List<string> eventKeys;

    void Awake()
    {
        redPointImage.SetActive(false);
    }





}
