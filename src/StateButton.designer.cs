using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    public partial class StateButton : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.Label Pic;
        internal System.Windows.Forms.Label Label1;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Pic = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Pic
            // 
            this.Pic.BackColor = System.Drawing.Color.Transparent;
            this.Pic.Location = new System.Drawing.Point(6, 8);
            this.Pic.Name = "Pic";
            this.Pic.Size = new System.Drawing.Size(19, 18);
            this.Pic.TabIndex = 0;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Location = new System.Drawing.Point(31, 10);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(0, 15);
            this.Label1.TabIndex = 1;
            // 
            // StateButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
            this.BackgroundImage = global::UCClientUI.Properties.Resources.PanelBack;
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Pic);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "StateButton";
            this.Size = new System.Drawing.Size(170, 38);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
