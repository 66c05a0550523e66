/*
 * Lists stock-in records in a read-only grid and lets the user open, tick, confirm and date-filter
 * them. Rows come from MT30BClient.Instance.GetBrow, either through dataBrow's LoadBlock event or,
 * for the Q1 menu, using dates left in QueryFrm's static fields. Grid clicks toggle a CheckBool
 * flag that the M1 menu scans to confirm records before reloading.
 */
using System;
using System.Windows.Forms;
using Obdalin.Framework;
using Obdalin.Controls;

namespace Obdalin.Forms
{
	/// <summary>
	/// MT30BB 的摘要说明。
	/// </summary>
	public class MT30BB : Obdalin.Controls.BaseForm
	{
		private Obdalin.Controls.FunButtons funButtons1;
		private Obdalin.Controls.TabTControl tabTControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private Obdalin.Controls.DataContainer dataBrow;
		private Obdalin.Controls.DataGridViews grdData;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MT30BB()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.SelectDataConD=dataBrow;
			Client.WriteFormControls(typeof(MT30BB),this);

			this.dataBrow.LoadBlock+=new LoadBlockEventHandler(dataBrow_LoadBlock);
			this.funButtons1.ButtonClick+=new FunButtonsEventHangler(funButtons1_ButtonClick);
			this.funButtons1.MenuOtherClick+=new FunMenusEventHangler(funButtons1_MenuOtherClick);
			this.grdData.DoubleClick+=new EventHandler(grdData_DoubleClick);
			this.grdData.Click+=new EventHandler(grdData_Click);
			this.funButtons1.MenuQueryClick+=new FunMenusEventHangler(funButtons1_MenuQueryClick);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.funButtons1 = new Obdalin.Controls.FunButtons();
			this.tabTControl1 = new Obdalin.Controls.TabTControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.dataBrow = new Obdalin.Controls.DataContainer();
			this.grdData = new Obdalin.Controls.DataGridViews(this.components);
			this.tabTControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.dataBrow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.SuspendLayout();
			// 
			// funButtons1
			// 
			this.funButtons1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.funButtons1.Caption = "入库记录查询";
			this.funButtons1.Dock = System.Windows.Forms.DockStyle.Top;
			this.funButtons1.EditFunButton = new Obdalin.Controls.FunbarRange("入库记录查询", "111000010000111111111", "M1,单据确认,True;", "", "Q1,历史记录查询,True;");
			this.funButtons1.IsEdit = false;
			this.funButtons1.Location = new System.Drawing.Point(0, 0);
			this.funButtons1.Name = "funButtons1";
			this.funButtons1.Size = new System.Drawing.Size(796, 33);
			this.funButtons1.TabIndex = 1;
			// 
			// tabTControl1
			// 
			this.tabTControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabTControl1.Controls.Add(this.tabPage1);
			this.tabTControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabTControl1.HotTrack = true;
			this.tabTControl1.Location = new System.Drawing.Point(0, 33);
			this.tabTControl1.Name = "tabTControl1";
			this.tabTControl1.SelectedIndex = 0;
			this.tabTControl1.Size = new System.Drawing.Size(796, 542);
			this.tabTControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.dataBrow);
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(788, 516);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "入库记录查询";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// dataBrow
			// 
			this.dataBrow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataBrow.ContainerType = Obdalin.Framework.TagContainerType.DataBoundItemTable;
			this.dataBrow.Controls.Add(this.grdData);
			this.dataBrow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataBrow.Location = new System.Drawing.Point(3, 3);
			this.dataBrow.Name = "dataBrow";
			this.dataBrow.Size = new System.Drawing.Size(782, 510);
			this.dataBrow.TabIndex = 0;
			// 
			// grdData
			// 
			this.grdData.AllowUserToAddRows = false;
			this.grdData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdData.Location = new System.Drawing.Point(0, 0);
			this.grdData.Name = "grdData";
			this.grdData.ReadOnly = true;
			this.grdData.RowTemplate.Height = 23;
			this.grdData.Size = new System.Drawing.Size(778, 506);
			this.grdData.TabIndex = 0;
			// 
			// MT30BB
			// 
			this.ClientSize = new System.Drawing.Size(796, 575);
			this.Controls.Add(this.tabTControl1);
			this.Controls.Add(this.funButtons1);
			this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Name = "MT30BB";
			this.Text = "入库记录查询";
			this.tabTControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.dataBrow.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		//实现展示数据明细的代码
		private void dataBrow_LoadBlock(object sender, Obdalin.Controls.LoadBlockEventArgs e)
		{
			// Passes the requested load method through with the stock-in filter fixed; a null
			// result keeps the current table.
			ExchTable dt=MT30BClient.Instance.GetBrow(this.dataBrow.ValueList(),e.LoadMethod ,"mt_code='入库' ");
			if(dt!=null)
			{
				this.dataBrow.ExchTable=dt;
			}
			
		}

		private void funButtons1_ButtonClick(object sender, Obdalin.Controls.FunButtonsEventArgs e)
		{
			switch(e.EventType)
			{
				// Edit and look both open MT30BA for the current guid and set ClickOK.
				case FunButtonsEventType.edit:
				case FunButtonsEventType.look:
				{
					string guid=dataBrow["guid"].ToString() ;
					MT30BA dlg=new MT30BA(guid);
					dlg.MdiParent=this.MdiParent;
					dlg.Show(this.DockPanel);
					e.ClickOK=true;
					break;
				}
			}
		}

		/// <summary>
		/// Same as the edit button, but without a ClickOK to set.
		/// </summary>
		private void grdData_DoubleClick(object sender, EventArgs e)
		{
			string guid=dataBrow["guid"].ToString() ;
			MT30BA dlg=new MT30BA(guid);
			dlg.MdiParent=this.MdiParent;
			dlg.Show(this.DockPanel);	
		}

		private void grdData_Click(object sender, EventArgs e)
		{
			try
			{
				// Non-zero becomes 0 and 0 becomes 1; if a read or conversion throws, the empty
				// catch drops the click.
				if(Convert.ToInt32(dataBrow["CheckBool"])==0)
				{
					dataBrow["CheckBool"]=1;
				}
				else
				{
					dataBrow["CheckBool"]=0;
				}
				// Records with rtd_luser longer than one character stay unticked; M1 writes
				// "ADMIN" there, so confirmed records can't be re-ticked.
				if(dataBrow["rtd_luser"].ToString().Length>1)
				{
					dataBrow["CheckBool"]=0;
				}
			}
			catch
			{
			}
		}

		private void funButtons1_MenuOtherClick(object sender, Obdalin.Controls.FunMenusEventArgs e)
		{
			switch(e.MenuKey)
			{
				case "M1":
					bool IsSel =false;
					// Rewinds and steps DataCount times so every record is visited once from the
					// first.
					this.dataBrow.DBMoveFirst() ;
					for(int i=0;i<this.dataBrow.DataCount;i++)
					{
						if(dataBrow.SelectBool )
						{
							string s_list=dataBrow["mt_list"].ToString();
							MT30BClient.Instance.SureSt_list(s_list,"0");
							dataBrow["rtd_luser"]="ADMIN";
							dataBrow["CheckBool"]=0;
							IsSel =true;
						}
						dataBrow.DBMoveNext() ;
					}
					// The message needs at least one confirmed record; the reload runs regardless.
					if(IsSel )	MessageBox.Show("处理完毕......");
					dataBrow.ReLoad();
					break;
			}
		}

		private void funButtons1_MenuQueryClick(object sender, Obdalin.Controls.FunMenusEventArgs e)
		{
			switch(e.MenuKey)
			{
				case "Q1":
					QueryFrm qf=new QueryFrm ();
					qf.ShowDialog();
					qf.Dispose();
					// These hold the last dates confirmed in QueryFrm or today's date, so closing
					// the dialog without its button reuses them.
					string s_date=QueryFrm.s_date ;
					string e_date=QueryFrm.e_date ;
					string sqlStr="rtd_ymd>='"+s_date+"' and rtd_ymd<='"+e_date+"' and mt_code='入库'";
					ExchTable dt=MT30BClient.Instance.GetBrow(this.dataBrow.ValueList(),Obdalin.Framework.TagDBMoveMethod.MOVEALL,sqlStr);
					if(dt!=null)
					{
						this.dataBrow.ExchTable=dt;
					}
				break;
			}
			
		}
	}
}
