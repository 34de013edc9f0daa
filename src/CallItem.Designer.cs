using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class CallItem : System.Windows.Forms.UserControl
    {
        // CallItem overrides dispose to clean up the component list.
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
            components = new System.ComponentModel.Container();
            picState = new System.Windows.Forms.PictureBox();
            lblTel = new System.Windows.Forms.Label();
            lblName = new System.Windows.Forms.Label();
            lblDuration = new System.Windows.Forms.Label();
            lblLabel = new System.Windows.Forms.Label();
            pnlActions = new System.Windows.Forms.FlowLayoutPanel();
            DurationTimer = new System.Windows.Forms.Timer(components);
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)picState).BeginInit();
            this.SuspendLayout();
            // 
            // picState
            // 
            picState.BackColor = System.Drawing.Color.Transparent;
            picState.Location = new System.Drawing.Point(6, 12);
            picState.Name = "picState";
            picState.Size = new System.Drawing.Size(16, 16);
            picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picState.TabIndex = 0;
            picState.TabStop = false;
            // 
            // lblTel
            // 
            lblTel.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblTel.AutoEllipsis = true;
            lblTel.BackColor = System.Drawing.Color.Transparent;
            lblTel.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTel.Location = new System.Drawing.Point(28, 3);
            lblTel.Name = "lblTel";
            lblTel.Size = new System.Drawing.Size(152, 17);
            lblTel.TabIndex = 1;
            // 
            // lblName
            // 
            lblName.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblName.AutoEllipsis = true;
            lblName.BackColor = System.Drawing.Color.Transparent;
            lblName.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblName.Location = new System.Drawing.Point(28, 20);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(190, 17);
            lblName.TabIndex = 2;
            // 
            // lblDuration
            // 
            lblDuration.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            lblDuration.BackColor = System.Drawing.Color.Transparent;
            lblDuration.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDuration.Location = new System.Drawing.Point(183, 3);
            lblDuration.Name = "lblDuration";
            lblDuration.Size = new System.Drawing.Size(68, 17);
            lblDuration.TabIndex = 3;
            lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLabel
            // 
            lblLabel.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            lblLabel.BackColor = System.Drawing.Color.LightBlue;
            lblLabel.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblLabel.Location = new System.Drawing.Point(227, 20);
            lblLabel.Name = "lblLabel";
            lblLabel.Size = new System.Drawing.Size(24, 17);
            lblLabel.TabIndex = 4;
            lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblLabel.Visible = false;
            // 
            // pnlActions
            // 
            pnlActions.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            pnlActions.BackColor = System.Drawing.Color.Transparent;
            pnlActions.Location = new System.Drawing.Point(28, 40);
            pnlActions.Margin = new System.Windows.Forms.Padding(0);
            pnlActions.Name = "pnlActions";
            pnlActions.Size = new System.Drawing.Size(223, 26);
            pnlActions.TabIndex = 5;
            pnlActions.Visible = false;
            pnlActions.WrapContents = false;
            // 
            // DurationTimer
            // 
            DurationTimer.Interval = 1000;
            // 
            // CallItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(pnlActions);
            this.Controls.Add(lblLabel);
            this.Controls.Add(lblDuration);
            this.Controls.Add(lblName);
            this.Controls.Add(lblTel);
            this.Controls.Add(picState);
            this.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            this.Name = "CallItem";
            this.Size = new System.Drawing.Size(257, 40);
            ((System.ComponentModel.ISupportInitialize)picState).EndInit();
            this.ResumeLayout(false);
        }

        internal PictureBox picState;
        internal Label lblTel;
        internal Label lblName;
        internal Label lblDuration;
        internal Label lblLabel;
        internal FlowLayoutPanel pnlActions;
        internal Timer DurationTimer;
        internal ToolTip ToolTip1;
    }
}
