// Device stand-in for the switch box. With no box attached, Open throws as the device driver
// does. The setting SWITCHBOX_DEVICE names a file that plays the attached box: each output state
// set is appended to it as a line, "1" for on and "0" for off.
using System;
using System.IO;

namespace miyasuku
{
    public class SwitchBox
    {
        public static SwitchBox Instance { get; } = new SwitchBox();

        string device;

        public bool IsOpened { get; private set; }

        public void Open()
        {
            device = Environment.GetEnvironmentVariable("SWITCHBOX_DEVICE");
            if (string.IsNullOrEmpty(device)) throw new IOException("No switch box is connected.");
            IsOpened = true;
        }

        public void Close() => IsOpened = false;

        public void SetOutputSwitchState(bool state)
        {
            if (!IsOpened) throw new InvalidOperationException("The switch box is not open.");
            File.AppendAllText(device, (state ? "1" : "0") + "\n");
        }
    }
}
