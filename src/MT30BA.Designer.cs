namespace Obdalin.Forms {
    partial class MT30BA {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows 窗体设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MT30BA));
            this.dataOD01H = new Obdalin.Controls.DataContainer();
            this.txhRTD_CYMD = new Obdalin.Controls.InputTextBox();
            this.txhCU_NO = new Obdalin.Controls.InputTextBox();
            this.txhOD_SERNO = new Obdalin.Controls.InputTextBox();
            this.tabTControl1 = new Obdalin.Controls.TabTControl();
            this.OD01ATAB0 = new System.Windows.Forms.TabPage();
            this.dataOD01D1 = new Obdalin.Controls.DataContainer();
            this.grddata = new Obdalin.Controls.DataGridViews(this.components);
            this.inputTextBox1 = new Obdalin.Controls.InputTextBox();
            this.funButtons1 = new Obdalin.Controls.FunButtons();
            this.dataOD01H.SuspendLayout();
            this.tabTControl1.SuspendLayout();
            this.OD01ATAB0.SuspendLayout();
            this.dataOD01D1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grddata)).BeginInit();
            this.SuspendLayout();
            // 
            // dataOD01H
            // 
            this.dataOD01H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataOD01H.Controls.Add(this.txhRTD_CYMD);
            this.dataOD01H.Controls.Add(this.txhCU_NO);
            this.dataOD01H.Controls.Add(this.txhOD_SERNO);
            this.dataOD01H.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataOD01H.Location = new System.Drawing.Point(0, 35);
            this.dataOD01H.Name = "dataOD01H";
            this.dataOD01H.SaveChkOut = false;
            this.dataOD01H.Size = new System.Drawing.Size(792, 43);
            this.dataOD01H.TabIndex = 7;
            // 
            // txhRTD_CYMD
            // 
            this.txhRTD_CYMD.DataAllowBlank = true;
            this.txhRTD_CYMD.DataCaption = "单据日期";
            this.txhRTD_CYMD.DataColumnName = "rtd_cymd";
            this.txhRTD_CYMD.DataText = "82(rtd_cymd)";
            this.txhRTD_CYMD.Expression = "";
            this.txhRTD_CYMD.FormatInt = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhRTD_CYMD.FormatInt")));
            this.txhRTD_CYMD.FormatNumber = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhRTD_CYMD.FormatNumber")));
            this.txhRTD_CYMD.FormatValue = null;
            this.txhRTD_CYMD.Location = new System.Drawing.Point(248, 6);
            this.txhRTD_CYMD.Name = "txhRTD_CYMD";
            this.txhRTD_CYMD.Size = new System.Drawing.Size(218, 25);
            this.txhRTD_CYMD.TabIndex = 82;
            // 
            // txhCU_NO
            // 
            this.txhCU_NO.DataAllowBlank = true;
            this.txhCU_NO.DataCaption = "做单人员";
            this.txhCU_NO.DataColumnName = "rtd_cuser";
            this.txhCU_NO.DataText = "1(rtd_cuser)";
            this.txhCU_NO.DisplayColumnName = "r_cu_no";
            this.txhCU_NO.Expression = "";
            this.txhCU_NO.FormatInt = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhCU_NO.FormatInt")));
            this.txhCU_NO.FormatNumber = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhCU_NO.FormatNumber")));
            this.txhCU_NO.FormatValue = null;
            this.txhCU_NO.Location = new System.Drawing.Point(522, 8);
            this.txhCU_NO.Name = "txhCU_NO";
            this.txhCU_NO.Size = new System.Drawing.Size(218, 25);
            this.txhCU_NO.TabIndex = 1;
            this.txhCU_NO.WinColumnWidth = "100,200";
            this.txhCU_NO.WinOrderKey = "su_no";
            this.txhCU_NO.WinSelectSource = "select su_no,su_name,su_kind from mescusuh where su_kind = \'K\'";
            this.txhCU_NO.WinTitle = "客户代号,客户名称";
            // 
            // txhOD_SERNO
            // 
            this.txhOD_SERNO.DataCaption = "作业单:";
            this.txhOD_SERNO.DataColumnName = "mt_list";
            this.txhOD_SERNO.DataKeyInType = Obdalin.Framework.TagKeyInType.SelectKey;
            this.txhOD_SERNO.DataText = "0(mt_list)";
            this.txhOD_SERNO.Expression = "";
            this.txhOD_SERNO.FormatInt = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhOD_SERNO.FormatInt")));
            this.txhOD_SERNO.FormatNumber = ((System.Globalization.NumberFormatInfo)(resources.GetObject("txhOD_SERNO.FormatNumber")));
            this.txhOD_SERNO.FormatValue = null;
            this.txhOD_SERNO.Location = new System.Drawing.Point(8, 8);
            this.txhOD_SERNO.Name = "txhOD_SERNO";
            this.txhOD_SERNO.Size = new System.Drawing.Size(200, 25);
            this.txhOD_SERNO.TabIndex = 0;
            // 
            // tabTControl1
            // 
            this.tabTControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabTControl1.Controls.Add(this.OD01ATAB0);
            this.tabTControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTControl1.HotTrack = true;
            this.tabTControl1.Location = new System.Drawing.Point(0, 78);
            this.tabTControl1.Name = "tabTControl1";
            this.tabTControl1.SelectedIndex = 0;
            this.tabTControl1.Size = new System.Drawing.Size(792, 495);
            this.tabTControl1.TabIndex = 8;
            // 
            // OD01ATAB0
            // 
            this.OD01ATAB0.Controls.Add(this.dataOD01D1);
            this.OD01ATAB0.Location = new System.Drawing.Point(4, 4);
            this.OD01ATAB0.Name = "OD01ATAB0";
            this.OD01ATAB0.Size = new System.Drawing.Size(784, 469);
            this.OD01ATAB0.TabIndex = 0;
            this.OD01ATAB0.Text = "入库记录查询";
            this.OD01ATAB0.UseVisualStyleBackColor = true;
            // 
            // dataOD01D1
            // 
            this.dataOD01D1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataOD01D1.ContainerType = Obdalin.Framework.TagContainerType.DataDetail;
            this.dataOD01D1.Controls.Add(this.grddata);
            this.dataOD01D1.DataKeyBlank = true;
            this.dataOD01D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataOD01D1.Location = new System.Drawing.Point(0, 0);
            this.dataOD01D1.Name = "dataOD01D1";
            this.dataOD01D1.SaveChkOut = false;
            this.dataOD01D1.Size = new System.Drawing.Size(784, 469);
            this.dataOD01D1.TabIndex = 7;
            // 
            // grddata
            // 
            this.grddata.AllowUserToAddRows = false;
            this.grddata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grddata.Location = new System.Drawing.Point(0, 0);
            this.grddata.Name = "grddata";
            this.grddata.ReadOnly = true;
            this.grddata.RowHeadersVisible = false;
            this.grddata.RowTemplate.Height = 23;
            this.grddata.Size = new System.Drawing.Size(780, 465);
            this.grddata.TabIndex = 0;
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.DataAllowBlank = true;
            this.inputTextBox1.DataCaption = "单据日期";
            this.inputTextBox1.DataColumnName = "rtd_cymd";
            this.inputTextBox1.DataText = "82(rtd_cymd)";
            this.inputTextBox1.Expression = "";
            this.inputTextBox1.FormatInt = null;
            this.inputTextBox1.FormatNumber = null;
            this.inputTextBox1.FormatValue = null;
            this.inputTextBox1.Location = new System.Drawing.Point(248, 6);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.SelectMode = Obdalin.Framework.TagSelectMode.Key;
            this.inputTextBox1.Size = new System.Drawing.Size(218, 25);
            this.inputTextBox1.TabIndex = 82;
            this.inputTextBox1.WinColumnWidth = "100,100,100,100,100,100";
            this.inputTextBox1.WinOrderKey = "contract_no";
            this.inputTextBox1.WinSelectKey = "cont_no,cu_no,r_cu_no,od_adid,ac_arg,r_ac_arg";
            this.inputTextBox1.WinSelectSource = null;
            this.inputTextBox1.WinSelectVal = "cont_no,cu_no,r_cu_no,od_adid,ac_arg,r_ac_arg";
            this.inputTextBox1.WinTitle = "合同编码,客户代号,客户名称,送货地址,结算代号,结算名称";
            // 
            // funButtons1
            // 
            this.funButtons1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.funButtons1.Caption = "";
            this.funButtons1.Dock = System.Windows.Forms.DockStyle.Top;
            this.funButtons1.EditFunButton = new Obdalin.Controls.FunbarRange("", "000000100000111100111", "M1,打印入库作业单,True;", "", "");
            this.funButtons1.IsEdit = false;
            this.funButtons1.Location = new System.Drawing.Point(0, 0);
            this.funButtons1.Name = "funButtons1";
            this.funButtons1.Size = new System.Drawing.Size(792, 35);
            this.funButtons1.TabIndex = 6;
            // 
            // MT30BA
            // 
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.tabTControl1);
            this.Controls.Add(this.dataOD01H);
            this.Controls.Add(this.funButtons1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MT30BA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "入库记录清单";
            this.dataOD01H.ResumeLayout(false);
            this.tabTControl1.ResumeLayout(false);
            this.OD01ATAB0.ResumeLayout(false);
            this.dataOD01D1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grddata)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        
        private Obdalin.Controls.InputTextBox inputTextBox1;
        private Obdalin.Controls.FunButtons funButtons1;
        private Obdalin.Controls.DataContainer dataOD01H;
        private Obdalin.Controls.TabTControl tabTControl1;
        private System.Windows.Forms.TabPage OD01ATAB0;
        private Obdalin.Controls.DataContainer dataOD01D1;
        private Obdalin.Controls.InputTextBox txhCU_NO;
        private Obdalin.Controls.InputTextBox txhOD_SERNO;
        private Obdalin.Controls.DataGridViews grddata;
        private Obdalin.Controls.InputTextBox txhRTD_CYMD;
    }
}
