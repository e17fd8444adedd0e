using System.IO;
using UnityEngine;

/// <summary>
/// Holds a file list and a path but has no behaviour yet.
/// </summary>
public class Destory_Files : MonoBehaviour
{
    private FileInfo[] info;
    private string path;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
