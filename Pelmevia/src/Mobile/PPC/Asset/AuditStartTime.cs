/*
 * Shows a dialog for choosing an audit start date and time, with the date and the time in separate
 * pickers. The caller may preset AuditStartDate before showing the form. On load, that value is
 * copied into both pickers. OK merges the date and the time into one value and asks for
 * confirmation if it lies in the future. Only a confirmed OK closes the form with DialogResult.OK,
 * so the caller can then read AuditStartDate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.DataAccess.SqlCe;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Asset
{
	public class AuditStartTime : ScannableBaseForm
	{
		private System.Windows.Forms.Label lblAuditStartDate;
		private System.Windows.Forms.DateTimePicker dtpAuditStartTime;
		private System.Windows.Forms.DateTimePicker dtpAuditStartDate;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CloseButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the value shared by the caller and the pickers, and defaults to the time the form
		/// was constructed.
		/// </summary>
		private System.DateTime m_dtAuditStartDate;

		#region Public methods

		public AuditStartTime()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
			{
				this.WindowState = FormWindowState.Maximized;
			}

			m_dtAuditStartDate = DateTime.Now;
		}

		#endregion Public methods

		#region private methods

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// Takes the date part from the date picker and the hour and minute from the time
			// picker, with seconds set to zero. For example, 5 March with 14:37:52 becomes 5 March
			// 14:37:00. The field keeps this value even if the warning is declined and the form
			// stays open.
			m_dtAuditStartDate = new DateTime(dtpAuditStartDate.Value.Year , dtpAuditStartDate.Value.Month ,dtpAuditStartDate.Value.Day , dtpAuditStartTime.Value.Hour , dtpAuditStartTime.Value.Minute ,0  );

			if(IfFutureAuditDateWarn() == DialogResult.Yes) 
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Returns Yes without asking when the merged value is not later than now. Otherwise the
		/// user's answer decides, and Yes is the default button.
		/// </summary>
		private DialogResult IfFutureAuditDateWarn() 
		{
			DialogResult result = DialogResult.Yes;

            if(m_dtAuditStartDate > DateTime.Now) 
			{
                result = MessageBox.Show(WtLanguageStrings.FUTURE_FUND_AUDIT_DATE_QUESTION, WtLanguageStrings.FUTURE_FUND_AUDIT_DATE_ERROR_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}

			return result;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void AuditStartTime_Load(object sender, System.EventArgs e)
		{
			LoadLanguageString();
			// The date and time pickers both show the preset audit start.
			dtpAuditStartDate.Value = m_dtAuditStartDate;
			// Both pickers get the full value, but the date picker shows only its date and the
			// time picker only its time.
			dtpAuditStartTime.Value = m_dtAuditStartDate;
		}

		private void LoadLanguageString()
		{
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_START_TIME_TITLE;
			this.lblAuditStartDate.Text = WtLanguageStrings.AUDIT_START_TIME;
			this.OKButton.Text = WtLanguageStrings.OK_BUTTON;
			this.CloseButton.Text = WtLanguageStrings.CLOSE_BUTTON;
		}

		#endregion private methods

		#region Properties

		/// <summary>
		/// Set this before showing the form to preset the pickers, and read it after OK. After
		/// Cancel it still holds the last value that was set or merged.
		/// </summary>
		public DateTime AuditStartDate
		{
			get { return m_dtAuditStartDate; }
			set { m_dtAuditStartDate = value; }
		}
		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblAuditStartDate = new System.Windows.Forms.Label();
			this.dtpAuditStartTime = new System.Windows.Forms.DateTimePicker();
			this.dtpAuditStartDate = new System.Windows.Forms.DateTimePicker();
			this.OKButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAuditStartDate
			// 
			this.lblAuditStartDate.Location = new System.Drawing.Point(8, 10);
			this.lblAuditStartDate.Name = "lblAuditStartDate";
			this.lblAuditStartDate.Size = new System.Drawing.Size(183, 20);
			this.lblAuditStartDate.Text = "_Audit Start Date:";
			// 
			// dtpAuditStartTime
			// 
			this.dtpAuditStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpAuditStartTime.Location = new System.Drawing.Point(104, 33);
			this.dtpAuditStartTime.Name = "dtpAuditStartTime";
			this.dtpAuditStartTime.ShowUpDown = true;
			this.dtpAuditStartTime.Size = new System.Drawing.Size(112, 24);
			this.dtpAuditStartTime.TabIndex = 13;
			this.dtpAuditStartTime.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
			// 
			// dtpAuditStartDate
			// 
			this.dtpAuditStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpAuditStartDate.Location = new System.Drawing.Point(8, 33);
			this.dtpAuditStartDate.Name = "dtpAuditStartDate";
			this.dtpAuditStartDate.Size = new System.Drawing.Size(90, 24);
			this.dtpAuditStartDate.TabIndex = 12;
			this.dtpAuditStartDate.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(112, 76);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(48, 20);
			this.OKButton.TabIndex = 14;
			this.OKButton.Text = "_OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(168, 76);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(48, 20);
			this.CloseButton.TabIndex = 15;
			this.CloseButton.Text = "_Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// AuditStartTime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(242, 295);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.dtpAuditStartTime);
			this.Controls.Add(this.dtpAuditStartDate);
			this.Controls.Add(this.lblAuditStartDate);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuditStartTime";
			this.Text = "_Audit Start Time";
			this.Load += new System.EventHandler(this.AuditStartTime_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
