/*
 * Splash form shown first: it shows the product version with a build number, and clicking its
 * panel hides it and opens the Assembly wizard.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FirstRun
{
    public partial class Intro : Form
    {
        private string SVNREV = "$Rev: 196 $", SVNID = "$Id: Intro.cs 196 2010-08-31 20:22:44Z builder $";
        public Intro() { InitializeComponent(); }
        private void ibtn_Next_Click(object sender, EventArgs e) { this.Hide(); Assembly a = new Assembly(); a.Show(); }
        /// <summary>
        /// The build number is the second space-separated token of SVNREV.
        /// </summary>
        private void Intro_Shown(object sender, EventArgs e) { tmr_Intro.Start(); lbl_version.Text = Application.ProductVersion + " (build: " + SVNREV.Split(' ')[1] + ")"; }
        private void tmr_Intro_Tick(object sender, EventArgs e) { tmr_Intro.Stop(); }
    }
}
