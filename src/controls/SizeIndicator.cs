/*
 * Draws a small horizontal bar: a red panel over a track, sized to the share of Value in MaxValue.
 * Either setter recomputes the width at once, so setting MaxValue and then Value redraws twice.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FSTree.controls
{
    public class SizeIndicator : UserControl
    {
        private long _maxValue;
        private long _value;

        private IContainer components;
        private Panel panelBack;
        private Panel panelStatus;

        public SizeIndicator()
        {
            InitializeComponent();
        }

        public long MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                _UpdateControl();
            }
        }

        public long Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _UpdateControl();
            }
        }

        /// <summary>
        /// Width is Value divided by MaxValue, times the current track width, truncated. A MaxValue
        /// of 0 or less gives an empty bar. Example: 100 of 400 on a 30-pixel track gives 7.
        /// </summary>
        private void _UpdateControl()
        {
            panelStatus.Width = (_maxValue > 0 ? (int)(((double)_value / _maxValue) * panelBack.Width) : 0);
        }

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
            this.panelBack = new Panel();
            this.panelStatus = new Panel();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Location = new Point(1, 1);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new Size(30, 10);
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = Color.Red;
            this.panelStatus.Location = new Point(1, 1);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new Size(15, 10);
            // 
            // SizeIndicator
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Black;
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.panelBack);
            this.Name = "SizeIndicator";
            this.Size = new Size(32, 12);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
