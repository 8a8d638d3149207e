/*
 * Runs a page-by-page setup wizard for a USB device. Every Next or Back click goes through
 * prev_next, which moves cat_num and step_num over the steps table and then calls SetStep to show
 * that page's embedded image and apply its style. A "tmr" page starts tmr_Device, whose ticks poll
 * for the device by cycling product IDs and open Device Manager if none appears; the USB events
 * update the connection flags that the tick and prev_next read. A "prg" page queues a program that
 * the next SetStep launches, and closing this form exits the application.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace FirstRun
{
    public partial class Assembly : Form
    {
        /// <summary>
        /// Product IDs tried in turn while waiting for the device; pid_index is the next one to use
        /// and is wrapped with modulo in tmr_Device_Tick.
        /// </summary>
        int[] ValidPIDs = { 0x504, 0x503 }; int pid_index = 0;
        /// <summary>
        /// usb_lastmsg chooses how usb_OnDataReceived decodes the next report; it is reset to none
        /// after each report, so a reply is read only once.
        /// </summary>
        enum usb_msg { none, sn, info }; usb_msg usb_lastmsg = usb_msg.none;
        byte[] usb_rqinfo = { 0x00, 0xC1, 0x00 }, usb_rqsn = { 0x00, 0xE1, 0x00 };
        /// <summary>
        /// connected follows the USB arrival and removal events; device_ok is set once the timer
        /// sees a connection; dev_mgr_started marks that Device Manager was opened and gates Next
        /// on the waiting page.
        /// </summary>
        bool connected = false, gotinfo = false, gotsn = false, device_ok = false, started_device_mgr = false, dev_mgr_started = false;
        /// <summary>
        /// Program queued by a "prg" step; SetStep launches it at the next page change, and
        /// prev_next clears it when moving backwards.
        /// </summary>
        string program_name = "";

        /// <summary>
        /// Unconnected timer ticks left before Device Manager is opened; reset to 30 when leaving
        /// the waiting page backwards.
        /// </summary>
        int device_timeout = 30;

        /// <summary>
        /// Each entry is "style|rest": the first three characters pick the style in SetStep, and
        /// the text after the first '|' may start with "pct_" to name a background image. Example:
        /// "tmr|pct_inst_009|" starts the device timer and shows inst_009.jpg.
        /// </summary>
        string[][] steps = { 
                               new string[] {
                                                 "chk |pct_inst_002|"
                                            }, new string[] { 
                                                 "pct_inst_003|",
                                            }, new string[] { 
                                                 "pct_inst_004|",
                                            }, new string[] { 
                                                 "pct_inst_005|",
                                            }, new string[] { 
                                                 "pct_inst_006|",
                                            }, new string[] { 
                                                 "pct_inst_007|",
                                            }, new string[] { 
                                                 "pct_inst_008|",
                                            }, new string[] { 
                                                 "tmr|pct_inst_009|",
                                            }, new string[] {
                                                 "prg_setup.exe|pct_inst_012|",
                                            }, new string[] { 
                                                 "pct_inst_013|",
                                            }, new string[] { 
                                                 "pct_inst_014|"
                                            } 
                           };
        /// <summary>
        /// step_num counts within a category from 0 and cat_num counts categories from 1, so
        /// steps[cat_num - 1][step_num] is the current page.
        /// </summary>
        int step_num = 0, cat_num = 1;

        public Assembly() {
            InitializeComponent();
            // The USB port is added to components, so the designer's Dispose releases it with the
            // form; only the vendor ID is fixed here, and the product ID is set on each timer
            // tick.
            usb = new UsbLibrary.UsbHidPort(components);
            usb.VendorId = 0x1CF7;
            usb.OnSpecifiedDeviceRemoved += new EventHandler(usb_OnSpecifiedDeviceRemoved);
            usb.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(usb_OnDataReceived);
            usb.OnSpecifiedDeviceArrived += new EventHandler(usb_OnSpecifiedDeviceArrived);
        }

        // picture setting
        Stream setpic(string name) { return setpic(name, "jpg"); }
        /// <summary>
        /// Opens the embedded resource FirstRun.Images.&lt;name&gt;.&lt;ext&gt;, e.g.
        /// setpic("inst_010") opens FirstRun.Images.inst_010.jpg.
        /// </summary>
        Stream setpic(string name, string ext) { return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("FirstRun.Images." + name + "." + ext); }

        // main setter
        bool SetStep() {
            bool text = true; // true if image is a file, false if image is predefined text
            int step = step_num, cat = cat_num - 1;
            string image = "", short_text = "";

            // Clear the previous page's image and check box so that only the new step's style
            // applies.
            p_main.BackgroundImage = null; p_check.Visible = false; p_check.Enabled = false; p_check.BackgroundImage = null;

            // A program queued by the last page starts now, so it runs only once the user leaves
            // that page forwards.
            if (program_name.Length > 1) { Process.Start(program_name); program_name = ""; }

            // Any exception in the switch, such as an image that cannot be loaded, returns false,
            // and prev_next then moves one more step in the same direction.
            try {
                switch (steps[cat][step].Substring(0, 3)) { // special styles
                    case "pct":
                        // The name sits between the four-character prefix and the first bar: for
                        // "pct_inst_003|" the bar is at 12, so Substring(4, 8) gives "inst_003".
                        image = steps[cat][step].Substring(4, steps[cat][step].IndexOf('|') - 4);
                        p_main.BackgroundImage = new Bitmap(setpic(image));
                        break;
                    case "prg":
                        // For "prg_setup.exe|pct_inst_012|" the bar is at 13, so Substring(4, 9)
                        // gives "setup.exe".
                        image = steps[cat][step].Substring(4, steps[cat][step].IndexOf('|') - 4);
                        program_name = image;
                        break;
                    case "tmr":
                        tmr_Device.Start();
                        break;
                    case "skp":
                        if (!device_ok) return false;
                        break;
                    case "chk":
                        p_check.Enabled = true; p_check.Visible = true;
                        // This runs after prev_next has enabled Next, so on the check page only
                        // ticking p_check enables it again.
                        abtn_Next.Enabled = false;
                        break;
                    // An unknown style is kept whole; it cannot start with "pct" here, so the page
                    // gets no image.
                    default: text = false; short_text = steps[cat][step]; break;
                }
            }
            catch { return false; }

            if (text) {
                // For "chk |pct_inst_002|" this gives "pct_inst_002|", which the next block turns
                // into the background image.
                short_text = steps[cat][step].Substring(steps[cat][step].IndexOf('|') + 1);
            }

            if (short_text.Length > 0 && short_text.Substring(0, 3) == "pct") {
                image = short_text.Substring(4, short_text.IndexOf('|') - 4);
                p_main.BackgroundImage = new Bitmap(setpic(image));
                short_text = "";
            }

            this.Refresh();

            return true;
        }

        // buttons
        void prev_next(int next) {
            if (p_check.Visible && p_check.BackgroundImage == null && next > 0) return; // have not checked the checkbox yet
            // On the device waiting page with no device, Next does nothing until Device Manager
            // has been opened; after that the user may confirm, and answering No turns the move
            // into a step back.
            if (tmr_Device.Enabled && !connected && next > 0) {
                if (!dev_mgr_started) return;
                DialogResult result = MessageBox.Show("Your operating system and drivers may need an update. Proceed anyway?", "Are you sure you want to proceed?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No) next = -1;
            }
            if (next < 0 && tmr_Device.Enabled) { next = -1; dev_mgr_started = false; device_timeout = 30; } // can't force the next button to work right when waiting

            // Going back from category 9 jumps two categories to 7, which skips the device waiting
            // page (category 8).
            if (cat_num == 9 && next == -1) next = -2;
            if (cat_num == steps.Length && next > 0) return; // stop if finished

            if (next < 0) program_name = ""; // setup starts only when leaving its page forwards
            // The timer is stopped on every move; SetStep restarts it only for a "tmr" step.
            tmr_Device.Stop();
            step_num += next;

            // Leaving a category's bounds moves cat_num by the same amount and restarts at step 0.
            // Example: Next on category 1, which has one step, gives step 1 ≥ 1, so cat_num
            // becomes 2 and step_num 0.
            if (step_num < 0 || step_num >= steps[cat_num - 1].Length)
            {
                cat_num += next; step_num = 0;
            }

            // Back needs an earlier page and Next needs a later one; changing Enabled fires the
            // EnabledChanged handlers that swap the button images.
            abtn_Back.Enabled = (step_num > 0 || cat_num > 1);
            abtn_Next.Enabled = (step_num + 1 < steps[cat_num - 1].Length || cat_num < steps.Length);

            // On category 11, 0 + 1 < 1 and 11 < 11 are both false, so Finish takes Next's place.
            if (!abtn_Next.Enabled) { btn_Finish.Left = abtn_Next.Left; btn_Finish.Visible = true; abtn_Next.Visible = false; }
            else { btn_Finish.Visible = false; abtn_Next.Visible = true;  }

            // A step that SetStep rejects is skipped by repeating the same move.
            if (!SetStep()) prev_next(next);
        }
        private void abtn_Next_Click(object sender, EventArgs e) { prev_next(1); }
        private void abtn_Back_Click(object sender, EventArgs e) { prev_next(-1); }
        /// <summary>
        /// Intro stays hidden once the wizard opens, so closing this form must end the whole
        /// application.
        /// </summary>
        private void Assembly_FormClosing(object sender, FormClosingEventArgs e) { if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit(); } // Mono's Exit closes this form again

        private void Assembly_Shown(object sender, EventArgs e) { 
            SetStep(); 
        }

        /// <summary>
        /// Returns true if any DisplayName under the machine-wide Uninstall key contains program as
        /// a case-sensitive substring; subkeys without a DisplayName count as empty.
        /// </summary>
        bool prog_installed(string program) {
            bool ret = false; RegistryKey rk;
            string key_value = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            RegistryKey unistall_Key = Registry.LocalMachine.OpenSubKey(key_value);

            using (unistall_Key) {
                string[] SubKeys = unistall_Key.GetSubKeyNames();
                foreach (string sk in SubKeys) {
                    using (rk = unistall_Key.OpenSubKey(sk)) {
                        ret |= (rk.GetValue("DisplayName") ?? "").ToString().Contains(program);
                    }
                }
            }
            
            return ret;
        }

        // usb messageing
        void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e) { connected = true; }
        void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e) /*release*/
        { 
            if (this.InvokeRequired) 
            { 
                // Removal can be reported off the UI thread, so the handler re-invokes itself on
                // the form's thread; a failed Invoke is only written to the console.
                try { this.Invoke(new EventHandler(usb_OnSpecifiedDeviceRemoved), new object[] { sender, e }); } 
                catch (Exception exc) { Console.WriteLine(exc.ToString()); }
            }
            else 
            { 
                // Clearing connected makes the next timer tick resume polling for the device.
                connected = false; gotinfo = false; gotsn = false; device_ok = false; 
            } 
        }
        void usb_OnDataReceived(object sender, UsbLibrary.DataRecievedEventArgs args) /*answer*/ {
            byte[] data = args.data; bool is0 = true; string r = "";
            // Reports whose first five bytes are all zero are dropped and leave usb_lastmsg
            // unchanged.
            if (data[0] == data[1] && data[0] == data[2] && data[0] == data[3] && data[0] == data[4] && data[0] == 0) return;
            switch (usb_lastmsg) {
                case usb_msg.sn: 
                    // Reads eight bytes from data[2] on as hex with a space before each pair, e.g.
                    // 01 to 08 gives " 0102 0304 0506 0708"; is0 stays true only if all eight are
                    // 0xFF.
                    for (int i = 0; i < 8; i++) { is0 = is0 && data[i+2] == 0xFF; if (i % 2 == 0) r += " " ; r += data[i+2].ToString("X2"); }
                    gotsn = true;
                    break;
                case usb_msg.info: gotinfo = true; break;
            }
            usb_lastmsg = usb_msg.none;
        }

        private void tmr_Device_Tick(object sender, EventArgs e) {
            // The timer is stopped on entry and restarted at the end; the early return once
            // connected leaves it stopped, which ends polling and lets prev_next move on.
            tmr_Device.Stop();
            if (!connected) {
                // Product IDs alternate per tick: index 0 gives 0x504, index 1 gives 0x503, then 2
                // % 2 = 0 starts over.
                pid_index %= ValidPIDs.Length;
                usb.ProductId = ValidPIDs[pid_index++];
                usb.CheckDevicePresent();
            }
            else {
                gotinfo = false; gotsn = false; device_ok = true;
                p_main.BackgroundImage = new Bitmap(setpic("inst_010"));
                return;
            }
            // Because of the post-decrement from 30, this fires on the tick where the counter
            // reads 0, after about 31 seconds of failed polling; after that, dev_mgr_started
            // blocks it until prev_next resets it.
            if (device_timeout-- <= 0 && !device_ok && !dev_mgr_started) {
                p_main.BackgroundImage = new Bitmap(setpic("inst_011"));
                p_main.Refresh(); using (Graphics g = p_main.CreateGraphics()) g.Flush(); // show it before the pause
                Thread.Sleep(1500);
                dev_mgr_started = true;
                Process.Start("devmgmt.msc"); device_timeout = 90000; 
            }
            tmr_Device.Start();
        }

        protected override void WndProc(ref Message m) {
            // Every window message goes to the USB component before normal handling.
            usb.ParseMessages(ref m);
            base.WndProc(ref m);
        }
        private void lbl_support_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { Process.Start(@"http://www.launchpad-vendor.example/support"); }
        private void cb_main_CheckedChanged(object sender, EventArgs e) { }
        private void btn_Finish_Click(object sender, EventArgs e) { this.Close(); }
        /// <summary>
        /// Each change loads the normal or "_off" image and disposes the old bitmap only after it
        /// has been replaced.
        /// </summary>
        private void abtn_Next_EnabledChanged(object sender, EventArgs e) { string s = abtn_Next.Enabled ? "" : "_off"; Image old = abtn_Next.BackgroundImage; abtn_Next.BackgroundImage = new Bitmap(setpic("button_right" + s, "png")); if (old != null) old.Dispose(); this.Refresh(); }
        private void abtn_Back_EnabledChanged(object sender, EventArgs e) { string s = abtn_Back.Enabled ? "" : "_off"; Image old = abtn_Back.BackgroundImage; abtn_Back.BackgroundImage = new Bitmap(setpic("button_left" + s, "png")); if (old != null) old.Dispose(); this.Refresh(); }
        private void p_check_MouseClick(object sender, MouseEventArgs e) { 
            Image old = p_check.BackgroundImage;
            // Clicking toggles the checkmark image; whether it is present is the checked state
            // that prev_next tests.
            p_check.BackgroundImage = p_check.BackgroundImage == null ? new Bitmap(setpic("checkmark", "png")) : null; 
            if (old != null) old.Dispose();
            abtn_Next_EnabledChanged(sender, e);
            // Next is usable only while the mark is shown.
            abtn_Next.Enabled = p_check.BackgroundImage != null;
            this.Refresh();
        }
        private void p_main_MouseClick(object sender, MouseEventArgs e) { }
    }
}
