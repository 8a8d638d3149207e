// Stand-in for the USB HID library and its device, which cannot be had here.
// The attached devices are read from a folder laid out like /sys/bus/usb/devices
// (one sub-folder a device, with idVendor and idProduct in hex): USBHID_DEVICES, else that one.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;
    }

    public class UsbHidPort : Component
    {
        const int WM_DEVICECHANGE = 0x0219;
        bool present = false;

        public UsbHidPort(IContainer container) { container.Add(this); }

        public int VendorId { get; set; }
        public int ProductId { get; set; }

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event DataRecievedEventHandler OnDataRecieved;

        public void CheckDevicePresent()
        {
            bool was = present;
            present = false;
            string root = Environment.GetEnvironmentVariable("USBHID_DEVICES") ?? "/sys/bus/usb/devices";
            if (Directory.Exists(root))
                foreach (string dir in Directory.GetDirectories(root))
                    present |= ReadId(dir, "idVendor") == VendorId && ReadId(dir, "idProduct") == ProductId;
            if (present) OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            else if (was) OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
        }

        static int ReadId(string dir, string name)
        {
            string file = Path.Combine(dir, name);
            return File.Exists(file) ? Convert.ToInt32(File.ReadAllText(file).Trim(), 16) : -1;
        }

        public void ParseMessages(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE) CheckDevicePresent();
        }
    }
}
