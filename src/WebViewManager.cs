using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game browser (settings' web pages, surveys). Main adds it at start. There is no device
/// web view here, so it keeps the page shown, its margins and the pages to go back to.
/// </summary>
public class WebViewManager : MonoBehaviour
{
    private static WebViewManager instance;

    public static WebViewManager GetInstance()
    {
        return instance;
    }

    public bool isOpen { get; private set; }
    public string currentUrl { get; private set; }

    /// <summary>
    /// Margins of the page from the screen edges: left, top, right, bottom.
    /// </summary>
    public int[] margins = new int[4];

    private Stack<string> history = new Stack<string>();

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void OpenWebViewCall(string url, int left, int top, int right, int bottom)
    {
        if (isOpen && !string.IsNullOrEmpty(currentUrl))
        {
            history.Push(currentUrl);
        }
        currentUrl = url;
        margins[0] = left;
        margins[1] = top;
        margins[2] = right;
        margins[3] = bottom;
        isOpen = true;
    }

    /// <summary>
    /// Goes back one page; on the first page it stays.
    /// </summary>
    public void ReturnWebViewCall()
    {
        if (isOpen && history.Count > 0)
        {
            currentUrl = history.Pop();
        }
    }

    public void CloseWebViewCall()
    {
        isOpen = false;
        currentUrl = null;
        history.Clear();
    }
}
