/*
 * Quits the application at startup when another process with this process's name is already
 * running.
 */
using UnityEngine;
using System.Diagnostics;
public class DoubleStandUpBlock : MonoBehaviour
{
    // ミューテックス識別名
    private const string mutex_name = "EyeMoT_BoxApp";


    void Awake()
    {
        // An upper bound above 0 means two or more matching processes, this one included.
        if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).GetUpperBound(0) > 0)
        {
            UnityEngine.Debug.Log("同じアプリがすでに起動しています.");

            UnityEngine.Application.Quit();
        }
    }
}
