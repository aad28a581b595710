/*
 * On-screen log overlay. While the component is enabled, every Unity log message is prepended to a
 * shared string. A DEBUG button toggles a box that shows this string.
 */
using UnityEngine;

public class DebugGUI : MonoBehaviour {
    public static bool b_isVisible;

    static string myLog = string.Empty;
    string output;

    void OnEnable()
    {
        Application.logMessageReceived += Log;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= Log;
    }

    public void Log(string logString, string stackTrace, LogType type)
    {
        output = logString;
        myLog = output + "\n" + myLog;
        
        // The newest text is at the front, so cutting to the first 4000 characters keeps the
        // latest messages.
        if (myLog.Length > 5000)
            myLog = myLog.Substring(0, 4000);
    }

    void OnGUI()
    {
        if(b_isVisible)
        {
            GUI.Box(new Rect(10, 10, Screen.width - 20, Screen.height * 0.3f), myLog);
        }

        if (GUI.Button(new Rect(10, 10, 150, 100), "DEBUG"))
        {
            b_isVisible = !b_isVisible;
        }
    }
}
