using System;
using System.IO;
using wp_device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wp_tests
{
    /// <summary>
    /// Starts the device stand-in, with a fresh state from its shipped file, in the tree that
    /// WP_HID_ROOT names, and stops it at the end of the test.
    /// </summary>
    public sealed class Device : IDisposable
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "wp_hid_tests");
        public readonly WpDeviceStub Stub;
        private bool m_Stopped;

        public Device()
        {
            Environment.SetEnvironmentVariable(wp_usb_hid.HIDDevice.RootVariable, Root);
            Stub = new WpDeviceStub(Root, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wp_device.cfg"));
            Stub.Start();
        }

        public void Stop()
        {
            if (!m_Stopped) Stub.Stop();
            m_Stopped = true;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
