/*
 * Writes a text message to a serial device named by the VIBEMAN_PORT setting, reusing one shared
 * port at 9600 baud across calls.
 */
using System;
using System.IO.Ports;
using UnityEngine;

/// <summary>
/// 振動装置へメッセージを送る。装置のシリアルポート名は設定 VIBEMAN_PORT（例: /dev/ttyUSB0, COM3）。
/// 装置がない（設定がない、開けない）ときは何もしない。
/// </summary>
public class VibemanState : MonoBehaviour
{
    private static SerialPort serialPort;

    public static void Write_Messeage(string message)
    {
        string portName = Environment.GetEnvironmentVariable("VIBEMAN_PORT");
        if (string.IsNullOrEmpty(portName))
        {
            return;
        }

        try
        {
            if (serialPort == null || !serialPort.IsOpen || serialPort.PortName != portName)
            {
                serialPort = new SerialPort(portName, 9600);
                serialPort.WriteTimeout = 500;
                serialPort.Open();
            }
            serialPort.Write(message);
        }
        catch (Exception e)
        {
            Debug.Log("Vibeman: " + e.Message);
            // Dropping the port makes the next call build and open a new one, so a failed open or
            // write is tried again.
            serialPort = null;
        }
    }
}
