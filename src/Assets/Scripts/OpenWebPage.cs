/*
 * Opens a URL through Unity's Application.OpenURL, reached through one lazily created shared
 * instance.
 */
using UnityEngine;

public class OpenWebPage
{
    private static OpenWebPage _instance;
    public static OpenWebPage instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new OpenWebPage();
            }
            return _instance;
        }
    }

    public void OpenPage(string url)
    {
        Application.OpenURL(url);
    }
}
