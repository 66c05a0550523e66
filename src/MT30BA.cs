/*
 * Shows stored header records in dataOD01H and their detail rows in the grid inside dataOD01D1,
 * fetching, saving and deleting both through MT30BClient.Instance. Init connects the containers,
 * toolbar and grid to the handlers below, and MT30BA_Load then either loads one record by guid or
 * starts at the first header. The header drives the detail: after each header load, save or
 * append, the detail container is moved to its first row. Detail rows are fetched by the header's
 * mt_list, and new detail rows copy that value. Printing writes both tables to XML files and opens
 * a report built from the header table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Obdalin.Framework;
using Obdalin.Controls;
using Obdalin.ClientLibrary;
using Obdalin.ClientPBForms;

namespace Obdalin.Forms
{
    public partial class MT30BA : BaseForm
    {
        /// <summary>
        /// Leaves dataGuid as it is, so MT30BA_Load chooses between the guid lookup and plain
        /// browsing by whatever value dataGuid already holds.
        /// </summary>
        public MT30BA()
        {
            InitializeComponent();
            Init();
        }

        public MT30BA(string guid)
        {
            InitializeComponent();
            // The guid is stored before Init and is read later by MT30BA_Load, which runs only
            // once the form loads.
            dataGuid = guid;
            Init();
        }
        #region 初使画界面
        private void Init()
        {
            // The detail moves in the handlers go through SelectDataConD, so these two assignments
            // must stay in step with the container fields.
            SelectDataConH = dataOD01H;
            SelectDataConD = dataOD01D1;

            this.Load += new EventHandler(MT30BA_Load);

            dataOD01H.LoadBlock += new LoadBlockEventHandler(dataOD01H_LoadBlock);
            dataOD01H.SaveRow += new SaveRowEventHandler(dataOD01H_SaveRow);
            dataOD01H.BeforeDataDelete += new BeforeDataDeleteEventHandler(dataOD01H_BeforeDataDelete);
            dataOD01H.AfterDataDelete += new AfterDataDeleteEventHandler(dataOD01H_AfterDataDelete);
            dataOD01H.BeforeAction += new BeforeActionEventHandler(dataOD01H_BeforeAction);
            dataOD01H.BrowerChange += new BrowerChangeEventHandler(dataOD01H_BrowerChange);
            dataOD01H.CancelEdit += new CancelEditEventHandler(dataOD01H_CancelEdit);

            dataOD01D1.LoadBlock += new LoadBlockEventHandler(dataOD01D1_LoadBlock);
            dataOD01D1.SaveRow += new SaveRowEventHandler(dataOD01D1_SaveRow);
            dataOD01D1.BeforeAction += new BeforeActionEventHandler(dataOD01D1_BeforeAction);
            dataOD01D1.BeforeDataDelete += new BeforeDataDeleteEventHandler(dataOD01D1_BeforeDataDelete);

            funButtons1.MenuOtherClick += new FunMenusEventHangler(funButtons1_MenuOtherClick);
            funButtons1.MenuQueryClick += new FunMenusEventHangler(funButtons1_MenuQueryClick);
            funButtons1.MenuPrintClick += new FunMenusEventHangler(funButtons1_MenuPrintClick);
            funButtons1.ButtonClick += new FunButtonsEventHangler(funButtons1_ButtonClick);
            // Builds the grid's lookup query from the current detail row just before the selection
            // window opens.
            grddata.WinBeforeSelect += new dgWinBeforeSelectEventHandler(grddata_WinBeforeSelect);
            Obdalin.Controls.Client.WriteFormControls(typeof(MT30BA), this);
        }

        private void MT30BA_Load(object sender, EventArgs e)
        {
            if (dataGuid != null)
            {
                // A null result leaves the form as it is, with no header table set and no detail
                // move.
                ExchTable etAll = MT30BClient.Instance.GetGuid(dataGuid);
                if (etAll != null)
                {
                    dataOD01H.ExchTable = etAll;
                    SelectDataConD.DBMove(TagDBMoveMethod.First);
                }
            }
            else
            {
                // Without a guid, browsing starts at the first header record.
                dataOD01H.DBMove(TagDBMoveMethod.First);
            }
        }
        #endregion

        #region 主表的处理
        /// <summary>
        /// 载入主表用的资料块
        /// </summary>
        private void dataOD01H_LoadBlock(object sender, LoadBlockEventArgs e)
        {
            // Sends the current header values, the event's load method and a filter on mt_code
            // '入库'. A null reply keeps the table that is already shown.
            ExchTable getH = MT30BClient.Instance.GetDataH(dataOD01H.ValueList(), e.LoadMethod," mt_code='入库'");
            if (getH != null)
            {
                dataOD01H.ExchTable = getH;
                // Re-aligns the detail container with the header block that was just loaded.
                SelectDataConD.DBMove(TagDBMoveMethod.First);
            }
        }
        /// <summary>
        /// 主档内容的储存
        /// </summary>
        private void dataOD01H_SaveRow(object sender, SaveRowEventArgs e)
        {
            ExchTable backdata = MT30BClient.Instance.SaveDataH(dataOD01H.PackRow());
            if (backdata != null)
            {
                // The mode is read before DataSave so the switch acts on the mode the row was
                // saved in, even if DataSave changes it.
                TagEditMode editMode = dataOD01H.DataEditMode;
                dataOD01H.DataSave(backdata);
                switch (editMode)
                {
                    case TagEditMode.Append:
                        // After an append, the header is reloaded and the detail is moved to its
                        // first row. An update leaves both as they are.
                        dataOD01H.ReLoad();
                        SelectDataConD.DBMove(TagDBMoveMethod.First);
                        break;
                    case TagEditMode.Update:
                        break;
                }
            }
        }

        /// <summary>
        /// 主档删除一笔处理
        /// </summary>
        private void dataOD01H_BeforeDataDelete(object sender, BeforeDataDeleteEventArgs e)
        {
            // The server delete runs before the local delete, keyed by the row's guid. A false
            // reply cancels the local delete, so the grid and the database stay in agreement.
            e.CalcelDelete = !MT30BClient.Instance.DeleteH(dataOD01H["guid"].ToString());
        }
        /// <summary>
        /// 删除之后的处理
        /// </summary>
        private void dataOD01H_AfterDataDelete(object sender, AfterDataDeleteEventArgs e)
        {
            dataOD01H.ReLoad();
        }

        /// <summary>
        /// 资料表状态将进入新增或修改模式,传入事件进行判断
        /// </summary>
        private void dataOD01H_BeforeAction(object sender, BeforeActionEventArgs e)
        {
            if (dataOD01H.DataEditMode != TagEditMode.Browse)
            {
                // This runs in any mode other than Browse, so editing an existing header also
                // resets its date to today and its creating user to the current user.
                dataOD01H["rtd_cymd"] = APTime.DateYmd;
                dataOD01H["rtd_cuser"] = MT30BClient.Instance.getUser();
            }
        }

        /// <summary>
        /// 资料进入新状态前的事件处理
        /// </summary>
        private void dataOD01H_BrowerChange(object sender, BrowerChangeEventArgs e)
        {

        }

        /// <summary>
        /// 取消编辑状态前的事件处理
        /// </summary>
        private void dataOD01H_CancelEdit(object sender, CancelEditEventArgs e)
        {
            // Cancelling a header edit reloads only the detail container. The header is left to
            // the container's own cancel handling.
            SelectDataConD.ReLoad();
        }
        #endregion

        #region 附表的处理

        /// <summary>
        /// 附表中载入一个表资料用的回调
        /// </summary>
        private void dataOD01D1_LoadBlock(object sender, LoadBlockEventArgs e)
        {
            string mt_list = dataOD01H["mt_list"].ToString();
            // Detail rows are selected by the current header's mt_list value.
            ExchTable getD = MT30BClient.Instance.GetDataD1(mt_list);
            if (getD != null)
            {
                dataOD01D1.ExchTable = getD;
            }
        }

        /// <summary>
        /// 附档执行储存的事前的动作
        /// </summary>
        private void dataOD01D1_SaveRow(object sender, SaveRowEventArgs e)
        {
            // An empty material code stops the save before any server call is made, and shows a
            // message.
            if (dataOD01D1["el_no"].ToString() == "")
            {
                MessageBox.Show("物料编码不能为空");
                return;
            }
            ExchTable backdata = MT30BClient.Instance.SaveDataD1(dataOD01D1.PackRow());
            if (backdata != null)
            {
                // As with the header, the mode is captured before DataSave. An append is followed
                // by PreInsert and an update by PreUpdate, and any other mode does nothing more.
                TagEditMode editMode = dataOD01D1.DataEditMode;
                dataOD01D1.DataSave(backdata);
                switch (editMode)
                {
                    case TagEditMode.Append:
                        dataOD01D1.PreInsert();
                        break;
                    case TagEditMode.Update:
                        dataOD01D1.PreUpdate();
                        break;
                }
            }
        }

        /// <summary>
        /// 附档进入编辑状态前的事件:
        /// </summary>
        private void dataOD01D1_BeforeAction(object sender, BeforeActionEventArgs e)
        {
            if (dataOD01D1.DataEditMode == TagEditMode.Append)
            {
                // Only appended rows take the header's mt_list, which links them to that header.
                // Rows being updated keep their own value.
                dataOD01D1["mt_list"] = dataOD01H["mt_list"];
            }
        }

        /// <summary>
        /// 资料表状态将进入新增或修改模式,传入事件进行判断,取消删除
        /// </summary>
        private void dataOD01D1_BeforeDataDelete(object sender, BeforeDataDeleteEventArgs e)
        {
            string guid = dataOD01D1["guid"].ToString();
            // A false reply from DeleteD1 cancels the local removal of the detail row.
            e.CalcelDelete = !MT30BClient.Instance.DeleteD1(guid);
        }
        #endregion

        #region 菜单和工具条处理

        /// <summary>
        /// 单据类型变更,决定是否清空D表
        /// </summary>
        private void txhTAX_ID_CheckOut(object sender, CheckOutEventArgs e)
        {
            if (e.NewValue.ToString() == "3")
            {
            }
            else
            {
                
            }
        }

        /// <summary>
        /// 工具条按钮点击之事先作业
        /// </summary>
        private void funButtons1_ButtonClick(object sender, FunButtonsEventArgs e)
        {
            switch (e.EventType)
            {
                case FunButtonsEventType.Delete:
                case FunButtonsEventType.Edit:
                case FunButtonsEventType.Save:
                case FunButtonsEventType.CancelEdit:
                case FunButtonsEventType.AutoEdit:
                    // The five listed buttons are blocked once rtd_luser holds at least one
                    // character. For example, "" passes, while any name sets ClickOK and shows the
                    // message. Other button types pass through.
                    if (dataOD01H["rtd_luser"].ToString().Length>=1)
                    {
                        e.ClickOK = true;
                        MessageBox.Show("单据已经确认,无法修改");
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// 查询条件的过滤
        /// </summary>
        private void funButtons1_MenuQueryClick(object sender, FunMenusEventArgs e)
        {
            switch (e.MenuKey)
            {
                case "Q1":
                    break;
            }
        }
        /// <summary>
        /// 其他按钮动作点击后的事件
        /// </summary>
        private void funButtons1_MenuOtherClick(object sender, FunMenusEventArgs e)
        {
            switch (e.MenuKey)
            {
                // Does the same work as funButtons1_MenuPrintClick.
                case "M1":
                    {
                        string rptid = "MESMT30P1";
                        string rptid2 = "MESMT30P1D";
                        ExchTable DataT = dataOD01H.ExchTable;
                        ExchTable DataD1 = dataOD01D1.ExchTable;
                        // Runs only when the header table has rows. It writes MESMT30P1.xml from
                        // the header and MESMT30P1D.xml from the detail into D:\TEMP.
                        if (DataT.DataTable.Rows.Count > 0)
                        {
                            WinXml.DataWriteXml("D:\\TEMP", rptid + ".xml", DataT.DataTable);
                            WinXml.DataWriteXml("D:\\TEMP", rptid2 + ".xml", DataD1.DataTable);
                            string printFile = ClientParam.UserInfo.HttpString;
                            printFile = printFile + "\\Rpt\\" + rptid + ".rpt";
                            // The report opened is <startup folder>\Rpt\MESMT30P1.rpt, and only
                            // the header table is passed to the viewer.
                            printFile = System.Windows.Forms.Application.StartupPath + "\\Rpt\\" + rptid + ".rpt";
                            PBForms.RptViewTest(printFile, DataT.DataTable);//显示在窗体上
                        }

                    }
                    break;
                // O2 and O3 leave the handler without doing anything.
                case "O2":
                    return;
                case "O3":
                    return;
            }
        }
        /// <summary>
        /// 打印菜单点击后的事件
        /// </summary>
        private void funButtons1_MenuPrintClick(object sender, FunMenusEventArgs e)
        {
            string rptid = "MESMT30P1";
            string rptid2 = "MESMT30P1D";
            ExchTable DataT = dataOD01H.ExchTable;
            ExchTable DataD1 = dataOD01D1.ExchTable;
            // If the header table is empty, nothing is written and no report opens.
            if (DataT.DataTable.Rows.Count > 0)
            {
                WinXml.DataWriteXml("D:\\TEMP", rptid + ".xml", DataT.DataTable);
                WinXml.DataWriteXml("D:\\TEMP", rptid2 + ".xml", DataD1.DataTable);
                string printFile = ClientParam.UserInfo.HttpString;
                printFile = printFile + "\\Rpt\\" + rptid + ".rpt";
                printFile = System.Windows.Forms.Application.StartupPath + "\\Rpt\\" + rptid + ".rpt";
                PBForms.RptViewTest(printFile, DataT.DataTable);//显示在窗体上
            }
        }

        private void grddata_WinBeforeSelect(object sender, WinBeforeSelectEventArgs e)
        {
            // Only the mt_area column gets a custom lookup query. Every other column keeps its
            // configured source.
            InputTextBox dcc = (InputTextBox)sender;
            switch (dcc.DataColumnName)
            {
                case "mt_area":
                    // Single quotes are doubled so the values fit inside the SQL literals, for
                    // example O'Ring becomes O''Ring.
                    string el_no = dataOD01D1["el_no"].ToString().Replace("'", "''");
                    string mt_whno = dataOD01D1["mt_whno"].ToString().Replace("'", "''");
                    // A row without a quantity yet counts as 0, so every area with room is listed.
                    decimal mt_qty =dataOD01D1["mt_qty"]==DBNull.Value ? 0 : Convert.ToDecimal( dataOD01D1["mt_qty"]);
                    // Lists areas in the row's warehouse that are set for this material or for
                    // none (mt_es ''), and whose free capacity is larger than the row quantity.
                    // For example, mt_aqty 100 with a stock of 60 leaves 40, which lists the area
                    // for a quantity of 30 but not for 50. The qty2 column adds up this material's
                    // quantity in the area on unconfirmed inbound lists.
                    dcc.WinSelectSource = "select a.mt_area mt_area,a.mt_aqty mt_aqty1,b.mt_qty qty1, (select sum(mt_qty) from mesmt03d1 where mt_list in(select mt_list" +
                       "   from mesmt03h where rtd_sure<>'Y' and mt_code='入库') and el_no='" + el_no +
                        "' and mt_area=a.mt_area) qty2" +
                        " from mespb17h a left join mesmt00d1 b on a.mt_area=b.mt_area " +
                        " where  a.mt_aqty>isnull(b.mt_qty,0)" +
                        "  and (a.mt_es='" + el_no + "' or a.mt_es='')" +
                        " and a.mt_whno='" + mt_whno + "' and a.mt_aqty-isnull(b.mt_qty,0)>" + mt_qty + "";
                    break;
            }
        }
        #endregion
    }
}
