namespace FirstRun
{
    partial class Assembly
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Assembly));
            this.tmr_Device = new System.Windows.Forms.Timer(this.components);
            this.lbl_support = new System.Windows.Forms.LinkLabel();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_check = new System.Windows.Forms.Panel();
            this.cb_main = new System.Windows.Forms.CheckBox();
            this.btn_Finish = new System.Windows.Forms.Panel();
            this.abtn_Back = new System.Windows.Forms.Panel();
            this.abtn_Next = new System.Windows.Forms.Panel();
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmr_Device
            // 
            this.tmr_Device.Interval = 1000;
            this.tmr_Device.Tick += new System.EventHandler(this.tmr_Device_Tick);
            // 
            // lbl_support
            // 
            this.lbl_support.AutoSize = true;
            this.lbl_support.LinkColor = System.Drawing.Color.White;
            this.lbl_support.Location = new System.Drawing.Point(759, 10);
            this.lbl_support.Name = "lbl_support";
            this.lbl_support.Size = new System.Drawing.Size(29, 13);
            this.lbl_support.TabIndex = 5;
            this.lbl_support.TabStop = true;
            this.lbl_support.Text = "Help";
            this.lbl_support.VisitedLinkColor = System.Drawing.Color.Silver;
            this.lbl_support.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_support_LinkClicked);
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.Transparent;
            this.p_main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.p_main.Controls.Add(this.p_check);
            this.p_main.Controls.Add(this.cb_main);
            this.p_main.Controls.Add(this.lbl_support);
            this.p_main.Controls.Add(this.btn_Finish);
            this.p_main.Controls.Add(this.abtn_Back);
            this.p_main.Controls.Add(this.abtn_Next);
            this.p_main.Location = new System.Drawing.Point(-1, -1);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(800, 600);
            this.p_main.TabIndex = 10;
            this.p_main.MouseClick += new System.Windows.Forms.MouseEventHandler(this.p_main_MouseClick);
            // 
            // p_check
            // 
            this.p_check.BackColor = System.Drawing.Color.DimGray;
            this.p_check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.p_check.Cursor = System.Windows.Forms.Cursors.Hand;
            this.p_check.Enabled = false;
            this.p_check.Location = new System.Drawing.Point(59, 484);
            this.p_check.Name = "p_check";
            this.p_check.Size = new System.Drawing.Size(46, 48);
            this.p_check.TabIndex = 11;
            this.p_check.MouseClick += new System.Windows.Forms.MouseEventHandler(this.p_check_MouseClick);
            // 
            // cb_main
            // 
            this.cb_main.AutoSize = true;
            this.cb_main.FlatAppearance.BorderSize = 0;
            this.cb_main.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_main.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cb_main.Location = new System.Drawing.Point(69, 511);
            this.cb_main.Margin = new System.Windows.Forms.Padding(0);
            this.cb_main.Name = "cb_main";
            this.cb_main.Size = new System.Drawing.Size(12, 11);
            this.cb_main.TabIndex = 10;
            this.cb_main.UseVisualStyleBackColor = true;
            this.cb_main.Visible = false;
            // 
            // btn_Finish
            // 
            this.btn_Finish.BackColor = System.Drawing.Color.Transparent;
            this.btn_Finish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Finish.BackgroundImage")));
            this.btn_Finish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Finish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Finish.Location = new System.Drawing.Point(664, 558);
            this.btn_Finish.Name = "btn_Finish";
            this.btn_Finish.Size = new System.Drawing.Size(48, 26);
            this.btn_Finish.TabIndex = 9;
            this.btn_Finish.Visible = false;
            this.btn_Finish.Click += new System.EventHandler(this.btn_Finish_Click);
            // 
            // abtn_Back
            // 
            this.abtn_Back.BackColor = System.Drawing.Color.Transparent;
            this.abtn_Back.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abtn_Back.BackgroundImage")));
            this.abtn_Back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.abtn_Back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abtn_Back.Enabled = false;
            this.abtn_Back.Location = new System.Drawing.Point(13, 558);
            this.abtn_Back.Name = "abtn_Back";
            this.abtn_Back.Size = new System.Drawing.Size(30, 26);
            this.abtn_Back.TabIndex = 8;
            this.abtn_Back.Click += new System.EventHandler(this.abtn_Back_Click);
            this.abtn_Back.EnabledChanged += new System.EventHandler(this.abtn_Back_EnabledChanged);
            // 
            // abtn_Next
            // 
            this.abtn_Next.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abtn_Next.BackgroundImage")));
            this.abtn_Next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.abtn_Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abtn_Next.Location = new System.Drawing.Point(727, 558);
            this.abtn_Next.Name = "abtn_Next";
            this.abtn_Next.Size = new System.Drawing.Size(30, 26);
            this.abtn_Next.TabIndex = 7;
            this.abtn_Next.Click += new System.EventHandler(this.abtn_Next_Click);
            this.abtn_Next.EnabledChanged += new System.EventHandler(this.abtn_Next_EnabledChanged);
            // 
            // Assembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(799, 595);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Assembly";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Golf Launchpad Setup";
            this.Shown += new System.EventHandler(this.Assembly_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Assembly_FormClosing);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            this.ResumeLayout(false);
        }

        private UsbLibrary.UsbHidPort usb;
        private System.Windows.Forms.Timer tmr_Device;
        private System.Windows.Forms.LinkLabel lbl_support;
        private System.Windows.Forms.Panel abtn_Next;
        private System.Windows.Forms.Panel abtn_Back;
        private System.Windows.Forms.Panel btn_Finish;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.CheckBox cb_main;
        private System.Windows.Forms.Panel p_check;
    }
}
