using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class CallDual : System.Windows.Forms.UserControl, IDisposable
    {
        // CallDual overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CallDual));
            CallPanel1 = new System.Windows.Forms.Panel();
            lblShadow = new System.Windows.Forms.Label();
            Caption = new System.Windows.Forms.Label();
            calAction1 = new System.Windows.Forms.Label();
            calAction2 = new System.Windows.Forms.Label();
            calBack2 = new System.Windows.Forms.Panel();
            calBack1 = new System.Windows.Forms.Panel();
            Back = new System.Windows.Forms.Panel();
            Pic = new System.Windows.Forms.Label();
            CallItem1 = new CallItem();
            CallPanel1.SuspendLayout();
            calBack2.SuspendLayout();
            calBack1.SuspendLayout();
            Back.SuspendLayout();
            this.SuspendLayout();
            // 
            // CallPanel1
            // 
            CallPanel1.AllowDrop = true;
            CallPanel1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            CallPanel1.BackColor = System.Drawing.Color.Transparent;
            CallPanel1.Controls.Add(CallItem1);
            CallPanel1.Controls.Add(lblShadow);
            CallPanel1.Location = new System.Drawing.Point(0, 29);
            CallPanel1.Name = "CallPanel1";
            CallPanel1.Size = new System.Drawing.Size(245, 108);
            CallPanel1.TabIndex = 28;
            // 
            // lblShadow
            // 
            lblShadow.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblShadow.Image = global::UCClientUI.Properties.Resources.PanelShadow;
            lblShadow.Location = new System.Drawing.Point(1, 2);
            lblShadow.Name = "lblShadow";
            lblShadow.Size = new System.Drawing.Size(243, 13);
            lblShadow.TabIndex = 1;
            // 
            // Caption
            // 
            Caption.AutoSize = true;
            Caption.BackColor = System.Drawing.Color.Transparent;
            Caption.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Caption.Location = new System.Drawing.Point(106, 9);
            Caption.Name = "Caption";
            Caption.Size = new System.Drawing.Size(27, 15);
            Caption.TabIndex = 30;
            Caption.Text = "Call";
            Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calAction1
            // 
            calAction1.BackColor = System.Drawing.Color.White;
            calAction1.Dock = System.Windows.Forms.DockStyle.Fill;
            calAction1.Enabled = false;
            calAction1.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            calAction1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            calAction1.Location = new System.Drawing.Point(0, 0);
            calAction1.Name = "calAction1";
            calAction1.Size = new System.Drawing.Size(122, 31);
            calAction1.TabIndex = 31;
            calAction1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calAction2
            // 
            calAction2.BackColor = System.Drawing.Color.White;
            calAction2.Dock = System.Windows.Forms.DockStyle.Fill;
            calAction2.Enabled = false;
            calAction2.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            calAction2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            calAction2.Location = new System.Drawing.Point(0, 0);
            calAction2.Name = "calAction2";
            calAction2.Size = new System.Drawing.Size(122, 31);
            calAction2.TabIndex = 32;
            calAction2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calBack2
            // 
            calBack2.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            calBack2.BackColor = System.Drawing.Color.White;
            calBack2.Controls.Add(calAction2);
            calBack2.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            calBack2.Location = new System.Drawing.Point(123, 139);
            calBack2.Name = "calBack2";
            calBack2.Size = new System.Drawing.Size(122, 31);
            calBack2.TabIndex = 34;
            // 
            // calBack1
            // 
            calBack1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            calBack1.BackColor = System.Drawing.Color.White;
            calBack1.Controls.Add(calAction1);
            calBack1.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            calBack1.Location = new System.Drawing.Point(0, 139);
            calBack1.Name = "calBack1";
            calBack1.Size = new System.Drawing.Size(122, 31);
            calBack1.TabIndex = 33;
            // 
            // Back
            // 
            Back.BackColor = System.Drawing.Color.LightBlue;
            Back.Controls.Add(Pic);
            Back.Controls.Add(Caption);
            Back.Dock = System.Windows.Forms.DockStyle.Top;
            Back.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Back.Location = new System.Drawing.Point(0, 0);
            Back.Name = "Back";
            Back.Size = new System.Drawing.Size(245, 31);
            Back.TabIndex = 35;
            // 
            // Pic
            // 
            Pic.BackColor = System.Drawing.Color.Transparent;
            Pic.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Pic.Image = (System.Drawing.Image)resources.GetObject("Pic.Image");
            Pic.Location = new System.Drawing.Point(79, 9);
            Pic.Name = "Pic";
            Pic.Size = new System.Drawing.Size(21, 16);
            Pic.TabIndex = 31;
            Pic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CallItem1
            // 
            CallItem1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            CallItem1.BackColor = System.Drawing.Color.Transparent;
            CallItem1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            CallItem1.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            CallItem1.Location = new System.Drawing.Point(-1, -1);
            CallItem1.Name = "CallItem1";
            CallItem1.Size = new System.Drawing.Size(251, 114);
            CallItem1.TabIndex = 0;
            // 
            // CallDual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(Back);
            this.Controls.Add(CallPanel1);
            this.Controls.Add(calBack2);
            this.Controls.Add(calBack1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            this.Name = "CallDual";
            this.Size = new System.Drawing.Size(245, 170);
            CallPanel1.ResumeLayout(false);
            calBack2.ResumeLayout(false);
            calBack1.ResumeLayout(false);
            Back.ResumeLayout(false);
            Back.PerformLayout();
            this.ResumeLayout(false);
        }

        internal Panel CallPanel1;
        internal Label Caption;
        internal Label calAction1;
        internal Label calAction2;
        internal CallItem CallItem1;
        internal Panel calBack2;
        internal Panel calBack1;
        internal Panel Back;
        internal Label Pic;
        internal Label lblShadow;
    }
}
