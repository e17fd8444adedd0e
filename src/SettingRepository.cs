/*
 * Stores general gaze-related settings in GeneralSetting.xml under YOUR_RESOURCES/Settings, as one
 * child element per GeneralSetting name under a General root. Awake and Load create the file with
 * defaults when it is missing. Save replaces one element's text and writes the whole file back.
 * Load returns an element's text as a string, and parsing is left to callers.
 */
using System.Xml.Linq;
using UnityEngine;

public class SettingRepository : MonoBehaviour
{
    public enum GeneralSetting
    {
        GazeTraceEnable,
        GazeTraceTime,
        GazeTraceWidth,
        GazeTraceColor,
        GazeView,
        GazeViewImageNumber
    }
    const string SavePath = "/../YOUR_RESOURCES/Settings/GeneralSetting.xml";
    const string Player = "General";
    private void Awake()
    {
        if (!System.IO.File.Exists(Application.dataPath + SavePath))
        {
            Generation();
        }
    }
    //設定がない場合の生成
    public static void Generation()
    {
        string path = Application.dataPath + SavePath;
        // The defaults are trace off, trace time 3, width 5, color 1, view off and image number 0.
        // Each value is stored as element text, for example "false" or "3".
        XDocument doc = new XDocument(
            new XDeclaration("1.0", "utf-8", "true"),
            new XElement(Player,
                new XElement(GeneralSetting.GazeTraceEnable.ToString(), false),
                new XElement(GeneralSetting.GazeTraceTime.ToString(), 3),
                new XElement(GeneralSetting.GazeTraceWidth.ToString(), 5),
                new XElement(GeneralSetting.GazeTraceColor.ToString(), 1),
                new XElement(GeneralSetting.GazeView.ToString(), false),
                new XElement(GeneralSetting.GazeViewImageNumber.ToString(),0)
            )
        );
        doc.Save(path);
    }

    public static void Save(GeneralSetting setting, string to_value)
    {
        string path = Application.dataPath + SavePath;
        // Save does not create the file, unlike Load, so Awake or Load must have run first.
        XElement x_element = XElement.Load(path);
        x_element.Element(setting.ToString()).Value = to_value;
        x_element.Save(path);
    }

    public static string Load(GeneralSetting setting)
    {
        string path = Application.dataPath + SavePath;
        if (!System.IO.File.Exists(path))
        {
            Generation();
        }
        XElement root = XElement.Load(path);
        // The result is raw text, for example "false" or "5". Callers must parse it themselves.
        return root.Element(setting.ToString()).Value;
    }
}
