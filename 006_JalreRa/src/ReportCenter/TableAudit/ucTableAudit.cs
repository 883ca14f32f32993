/*
 * Lays out a panel with two date pickers, "Report From" and "To", each limited to 1900 through
 * 2079. The constructor sizes the panel to fill its host panel; the pickers are private, so only
 * this class can read their values.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo;
using TxInterface;
using TxObjects;
using TxReport;

#endregion Using Directives


namespace JalreRa.ReportCenter.TableAudit
{
    public class ucTableAudit : ucBase
    {
        private DateTimePicker dtAuditFrom;
        private Label label3;
        private DateTimePicker dtAuditTo;
        private Label label1;
        private IContainer components;

        public ucTableAudit(Panel parent)
        {
            InitializeComponent();
            // Nulled after layout; InitializeComponent creates no container, so Dispose has no
            // components to release here.
            components = null;
            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dtAuditFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtAuditTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dtAuditFrom
            // 
            this.dtAuditFrom.Location = new System.Drawing.Point(92, 8);
            this.dtAuditFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtAuditFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtAuditFrom.Name = "dtAuditFrom";
            this.dtAuditFrom.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "Report From:";
            // 
            // dtAuditTo
            // 
            this.dtAuditTo.Location = new System.Drawing.Point(324, 8);
            this.dtAuditTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtAuditTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtAuditTo.Name = "dtAuditTo";
            this.dtAuditTo.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(296, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "To";
            // 
            // ucTableAudit
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.dtAuditTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtAuditFrom);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucTableAudit";
            this.Size = new System.Drawing.Size(642, 532);
            this.ResumeLayout(false);
        }
    }
}
