/*
 * Shows a fixed About dialog. A header holds the program title and an image, and a panel below
 * holds labelled developer, email and company lines with a second image. The dialog's only menu
 * item, Close, closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FSTree
{
    public class AboutForm : Form
    {
        private IContainer components;
        private MainMenu mainMenu1;
        private PictureBox pictureBox1;
        private Panel pnlHeader;
        private Label label1;
        private PictureBox pictureBox2;
        private MenuItem menuItem1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Panel panel1;

        public AboutForm()
        {
            InitializeComponent();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true. When called with
        /// false, only the base class runs.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.pictureBox1 = new PictureBox();
            this.pnlHeader = new Panel();
            this.label1 = new Label();
            this.pictureBox2 = new PictureBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.panel1 = new Panel();
            this.pnlHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Close";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(45, 105);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(149, 67);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.pictureBox2);
            this.pnlHeader.Location = new Point(5, 5);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(230, 50);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = Color.DarkBlue;
            this.label1.Location = new Point(64, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(76, 21);
            this.label1.Text = "FS Tree";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = DockStyle.Left;
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(58, 50);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label2.Location = new Point(4, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 19);
            this.label2.Text = "Developer:";
            // 
            // label3
            // 
            this.label3.Location = new Point(72, 23);
            this.label3.Name = "label3";
            this.label3.Size = new Size(97, 19);
            this.label3.Text = "Alex Example";
            // 
            // label4
            // 
            this.label4.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label4.Location = new Point(72, 43);
            this.label4.Name = "label4";
            this.label4.Size = new Size(155, 19);
            this.label4.Text = "support@vendor.example";
            // 
            // label5
            // 
            this.label5.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label5.Location = new Point(4, 43);
            this.label5.Name = "label5";
            this.label5.Size = new Size(83, 19);
            this.label5.Text = "Email:";
            // 
            // label6
            // 
            this.label6.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label6.Location = new Point(72, 62);
            this.label6.Name = "label6";
            this.label6.Size = new Size(142, 19);
            this.label6.Text = "Example Software";
            // 
            // label7
            // 
            this.label7.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label7.Location = new Point(4, 62);
            this.label7.Name = "label7";
            this.label7.Size = new Size(83, 19);
            this.label7.Text = "Company:";
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new Point(5, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(230, 205);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlHeader);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Menu = this.mainMenu1;
            this.Name = "AboutForm";
            this.Text = "About Us";
            this.pnlHeader.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
