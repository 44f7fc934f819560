using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FSTree
{
    partial class MainForm
    {
        private IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem2;
        private FlowLayoutPanel flowMain;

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
            this.mainMenu1 = new MainMenu();
            this.menuItem2 = new MenuItem();
            this.flowMain = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "About";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            // 
            // flowMain
            // 
            this.flowMain.AutoScroll = true;
            this.flowMain.Dock = DockStyle.Fill;
            this.flowMain.FlowDirection = FlowDirection.TopDown;
            this.flowMain.Location = new Point(0, 0);
            this.flowMain.Name = "flowMain";
            this.flowMain.Size = new Size(240, 268);
            this.flowMain.WrapContents = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.flowMain);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "FS Tree";
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }
    }
}
