/*
 * Modal date-range picker whose result lives in two static strings, so callers read
 * QueryFrm.s_date and e_date after ShowDialog returns, even once the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Obdalin.Controls;

namespace Obdalin.Forms
{
	/// <summary>
	/// 日期查询条件
	/// </summary>
	public class QueryFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtp_edate;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.DateTimePicker dtp_sdate;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 起始日期
		/// </summary>
		public static string s_date;
		/// <summary>
		/// 终止日期
		/// </summary>
		public static string e_date;

		static QueryFrm()
		{
			// Both default to today, so a query run before any confirmation covers just the
			// current day.
			s_date=DateTime.Now.Date.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
			e_date=DateTime.Now.Date.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码


		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.dtp_edate = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.dtp_sdate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 79);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "终止日期:";
			// 
			// dtp_edate
			// 
			this.dtp_edate.Location = new System.Drawing.Point(90, 75);
			this.dtp_edate.Name = "dtp_edate";
			this.dtp_edate.Size = new System.Drawing.Size(200, 21);
			this.dtp_edate.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(308, 38);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 44);
			this.button1.TabIndex = 2;
			this.button1.Text = "确定";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// dtp_sdate
			// 
			this.dtp_sdate.Location = new System.Drawing.Point(90, 23);
			this.dtp_sdate.Name = "dtp_sdate";
			this.dtp_sdate.Size = new System.Drawing.Size(200, 21);
			this.dtp_sdate.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(25, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "起始日期:";
			// 
			// QueryFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 117);
			this.Controls.Add(this.dtp_sdate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dtp_edate);
			this.Controls.Add(this.label1);
			this.Name = "QueryFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "查询条件";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// 日期查询窗口
		/// </summary>
		public QueryFrm()
		{
			InitializeComponent();
		}
		 
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Invariant culture keeps the '/' separator whatever the system locale, and
			// zero-padded yyyy/MM/dd strings compare in date order, which the caller's string
			// range filter relies on.
			s_date=dtp_sdate.Value.Date.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
			e_date=dtp_edate.Value.Date.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
			this.Close();
		}
		
	}
}
