/*
 * Tests the first-run wizard by calling its private event handlers through reflection, with no
 * message loop, and checking its private fields afterwards. Each test gets its own temporary
 * device folder, named through USBHID_DEVICES; Attach writes one device into it, so device polling
 * finds what the test set up. Wizard opens the wizard and clicks Next up to a page, and Tick runs
 * the device timer's handler directly. Printed sends process standard output to a file so the
 * tests can see which programs a step started.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace FirstRun.Tests
{
    // Drives the real forms through their own handlers; the stand-ins in stubs/bin are put on PATH,
    // and the USB stand-in reads a device folder that each test makes.
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// Reflection flags for the private instance fields and handlers of the forms.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Random name under the temp folder, so tests never share device folders.
        /// </summary>
        readonly string devices = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static WizardTests()
        {
            // Goes five levels up from the test output folder to the repository's stubs/bin, so
            // the programs the wizard starts are found there first.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// Runs for each test, pointing USBHID_DEVICES at an empty folder before any form is made,
        /// so with no Attach call no device is found.
        /// </summary>
        public WizardTests()
        {
            Directory.CreateDirectory(devices);
            Environment.SetEnvironmentVariable("USBHID_DEVICES", devices);
        }

        public void Dispose()
        {
            // Copies the list first because disposing a form takes it out of Application.OpenForms
            // while the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            Directory.Delete(devices, true);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails with a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        static object Get(object o, string field) { return o.GetType().GetField(field, Own).GetValue(o); }
        /// <summary>
        /// Passes the form as sender, and EventArgs.Empty when no args are given, matching the
        /// (sender, args) signature of every handler used here.
        /// </summary>
        static void Call(object o, string handler, EventArgs e = null) { o.GetType().GetMethod(handler, Own).Invoke(o, new object[] { o, e ?? EventArgs.Empty }); }
        /// <summary>
        /// cat_num holds the current wizard page, which starts at 1.
        /// </summary>
        static int Step(Assembly a) { return (int)Get(a, "cat_num"); }
        static Control Part(Assembly a, string name) { return (Control)Get(a, name); }

        void Attach(string product)
        {
            // Always the same sub-folder "1-1", so a second Attach overwrites the first device
            // rather than adding one.
            string dir = Directory.CreateDirectory(Path.Combine(devices, "1-1")).FullName;
            // The ids are written in hex with a newline, as sysfs does; the port trims the text
            // and parses it in base 16.
            File.WriteAllText(Path.Combine(dir, "idVendor"), "1cf7\n");
            File.WriteAllText(Path.Combine(dir, "idProduct"), product + "\n");
        }

        static Assembly Open()
        {
            Assembly a = new Assembly();
            a.Show();
            // Runs the Shown handler directly, because no message loop is pumped to raise it.
            Call(a, "Assembly_Shown");
            return a;
        }

        // opens the wizard, ticks the box and goes on with Next up to the given step
        static Assembly Wizard(int step)
        {
            Assembly a = Open();
            // A left click on the tick box enables Next, which TickBoxGatesNext checks.
            Call(a, "p_check_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            while (Step(a) < step) Call(a, "abtn_Next_Click");
            return a;
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int to);

        // what the programs started by the action print, read by sending standard output to a file meanwhile
        static string Printed(Action action)
        {
            string file = Path.GetTempFileName();
            // Keeps a copy of descriptor 1 so the real standard output can be put back afterwards.
            int saved = dup(1);
            using (FileStream f = File.OpenWrite(file))
            {
                // Moves descriptor 1 onto the file; programs started meanwhile inherit it and
                // print there, and the finally restores it even if the action throws.
                dup2(f.SafeFileHandle.DangerousGetHandle().ToInt32(), 1);
                try { action(); } finally { dup2(saved, 1); }
            }
            // Started programs may still be writing after the action returns, so this waits up to
            // 50 × 100 ms = 5 s for the file to get any content; if nothing is printed, the full 5
            // s pass and an empty string is returned.
            for (int i = 0; i < 50 && new FileInfo(file).Length == 0; i++) System.Threading.Thread.Sleep(100);
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        /// <summary>
        /// Each call is one poll of the device timer, with no real wait.
        /// </summary>
        static void Tick(Assembly a, int times) { for (int i = 0; i < times; i++) Call(a, "tmr_Device_Tick"); }

        [Fact]
        public void SplashShowsItsBuild()
        {
            Intro intro = new Intro();
            intro.Show();
            Application.DoEvents();
            Assert.EndsWith("(build: 196)", ((Label)Get(intro, "lbl_version")).Text);
        }

        [Fact]
        public void HotspotOpensTheWizard()
        {
            Intro intro = new Intro();
            intro.Show();
            Call(intro, "ibtn_Next_Click");
            Assert.False(intro.Visible);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is Assembly && f.Visible);
        }

        [Fact]
        public void TickBoxGatesNext()
        {
            Assembly a = Open();
            Call(a, "abtn_Next_Click");
            Assert.Equal(1, Step(a));
            Call(a, "p_check_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(Part(a, "abtn_Next").Enabled);
            Call(a, "abtn_Next_Click");
            Assert.Equal(2, Step(a));
            Call(a, "abtn_Back_Click");
            Assert.Equal(1, Step(a));
            Assert.False(Part(a, "abtn_Back").Enabled);
        }

        [Fact]
        public void DeviceFoundLetsNextGoOn()
        {
            Attach("0503");
            Assembly a = Wizard(8);
            Tick(a, 3); // the first poll asks for 0504, the second finds 0503, the third takes it
            Assert.True((bool)Get(a, "device_ok"));
            Assert.False(((Timer)Get(a, "tmr_Device")).Enabled);
            Call(a, "abtn_Next_Click");
            Assert.Equal(9, Step(a));
        }

        [Fact]
        public void NoDeviceOpensDeviceManager()
        {
            Assembly a = Wizard(8);
            Call(a, "abtn_Next_Click"); // no way on while waiting
            Assert.Equal(8, Step(a));
            // Zero makes the next tick take the timeout path.
            a.GetType().GetField("device_timeout", Own).SetValue(a, 0);
            Assert.Contains("devmgmt.msc stand-in", Printed(() => Tick(a, 1)));
            Assert.True((bool)Get(a, "dev_mgr_started"));
            Call(a, "abtn_Back_Click");
            Assert.Equal(7, Step(a));
            // Going back clears the flag and resets the timeout to 30, so returning to the device
            // page waits again from the start.
            Assert.False((bool)Get(a, "dev_mgr_started"));
            Assert.Equal(30, (int)Get(a, "device_timeout"));
        }

        [Fact]
        public void SetupStartsOnLeavingItsPageForwards()
        {
            Attach("0504");
            Assembly a = Wizard(8);
            Tick(a, 2);
            Call(a, "abtn_Next_Click");
            Assert.Equal(9, Step(a));
            // Leaving page 9 backwards must not start setup; only Next from page 9 does.
            Assert.DoesNotContain("setup.exe", Printed(() => Call(a, "abtn_Back_Click")));
            Assert.Equal(7, Step(a)); // back skips the device page
            while (Step(a) < 9) Call(a, "abtn_Next_Click");
            Assert.Contains("setup.exe stand-in", Printed(() => Call(a, "abtn_Next_Click")));
        }

        [Fact]
        public void FinishClosesOnTheLastPage()
        {
            Attach("0504");
            Assembly a = Wizard(8);
            Tick(a, 2);
            while (Step(a) < 11) Call(a, "abtn_Next_Click");
            Assert.True(Part(a, "btn_Finish").Visible);
            Assert.False(Part(a, "abtn_Next").Visible);
            Call(a, "btn_Finish_Click");
            Assert.False(a.Visible);
        }
    }
}
