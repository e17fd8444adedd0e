/*
 * Opens the shared SwitchBox on Start and ignores any exception, forwards output switch states
 * only while it is open, and closes it when destroyed.
 */
using UnityEngine;
using miyasuku;

public class MiyasukuSwitchBox : MonoBehaviour
{
    void Start()
    {
        try
        {
            SwitchBox.Instance.Open();
        }
        catch (System.Exception) { }
    }

    public void SetOutputSwitchState(bool state)
    {
        if (SwitchBox.Instance.IsOpened)
        {
            Debug.Log("Connect");
            SwitchBox.Instance.SetOutputSwitchState(state);
        }
    }

    private void OnDestroy()
    {
        SwitchBox.Instance.Close();
    }
}
