/*
 * Drives the maintenance page for serial numbers of goods already sold. Each detail row names a
 * supplier, customer, outgoing warehouse, goods, in and out dates and a serial. During Initialize,
 * a lazily built GoodsBillUI and one SerialPanelRunner built on it are handed to the serial
 * panel's action and the serial selector column, so grid, panel and selector share that state.
 * Saving checks every row before calling the service. Grid events keep rows consistent, open the
 * serial panel for the clicked row and skip filled cells on Enter.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows;
using Carpa.Net;

using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using System.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    public class iniSaledSerialselMaintainAction : PageAction<iniSaledSerialselMaintainForm, iniSaledSerialselMaintainServiceProxy>
    {
        /// <summary>
        /// Backing field for Pack. It stays null until Pack is first read.
        /// </summary>
        private GoodsBillUI pack = null;
        public GoodsBillUI Pack
        {
            get
            {
                // Built once on first read, with multi-warehouse use off and audit on. AuditValue
                // follows the audit flag, so it is 1 here.
                if (pack == null)
                {
                    pack = new GoodsBillUI(this.Form);
                    pack._IfUseMulKtype = false;
                    pack._auditFlag = true;
                    pack.AuditValue = pack._auditFlag ? 1 : 0;
                }
                
                return pack;
            }
        }
        //序列号面板处理对象
        private SerialPanelRunner serialpanelrunner;

        #region 页面初始化相关

        public override void Initialize()
        {
            base.Initialize();

            // The runner must exist before it is handed to the panel action, and doLoadSerial
            // later reuses this same runner and Pack. Each cast uses as, so a child form, action,
            // column or selector of another type makes the following member access throw
            // NullReferenceException.
            serialpanelrunner = new SerialPanelRunner(Pack);
            ((this.Form.SerialPanelRun.ChildForm as SerialPanelForm).Action as SerialPanelAction).DealedGrid = this.Form.Grid;
            ((this.Form.SerialPanelRun.ChildForm as SerialPanelForm).Action as SerialPanelAction).SerialPanelRunner = serialpanelrunner;
            ((Form.Grid.Columns["serialsel"] as XWSelectorColumn).Selector as SerialInColumnSelector).Pack = Pack;
        }
        #endregion
        #region 单据事件处理

        /// <summary>
        /// 保存事件
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            // SaveData gives the whole page as one request. A request without a details list
            // returns quietly, with no save and no message.
            IHashObject request = this.Form.SaveData();

            IList details = request.GetValue<IList>("details", null);
            if (details == null)
            {
                return;
            }
            // doCheck returns true when it has found and reported a problem, so true means stop
            // here.
            if (doCheck(details) == true)
            {
                return;
            }
            this.Service.Save(request,
                               result =>
                               {
                                   // The service reports failure as 0 and any other result counts
                                   // as success. The form refresh is passed as the success
                                   // message's callback.
                                   if (result == 0)
                                   {
                                       MessageBox.Show("保存失败！");
                                   }
                                   else
                                   {

                                       MessageBox.Show("保存成功！", () => { this.Form.Refresh(); });
                                   }

                               });

        }
        /// <summary>
        /// 单据保存检测
        /// </summary>
        /// <param name="details">明细单据数组</param>
        public bool doCheck(IList details)
        {
            // One-based row number used in the messages; for example, a blank customer on the
            // third row reports row 3.
            int j = 1;
            // Each row is checked field by field in a fixed order, and only the first blank field
            // is reported. A missing key counts as blank through the empty default. An empty list
            // passes and returns false, while an entry that is not an IHashObject throws
            // InvalidCastException from the foreach cast.
            foreach (IHashObject row in details)
            {
                if (row.GetValue<String>("btypeid1", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【供货商】！", j));
                    return true;
                }
                if (row.GetValue<String>("btypeid2", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【客 户】！", j));
                    return true;
                }
                if (row.GetValue<String>("ktypeid", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【出库仓库】！", j));
                    return true;
                }
                if (row.GetValue<String>("typeid", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【商 品】！", j));
                    return true;
                }
                if (row.GetValue<String>("indate", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【入库时间】！", j));
                    return true;
                }
                if (row.GetValue<String>("outdate", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【出库时间】！", j));
                    return true;
                }
                if (row.GetValue<String>("serial", "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行没有填写【序列号】！", j));
                    return true;
                }


                j++;
            }
            return false;
        }

        #endregion

        #region 报表打印相关事件


        /// <summary>
        /// 初始化报表明细数据集合
        /// </summary>
        public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
        }
        /// <summary>
        /// 获取报表表头数据
        /// </summary>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
        }

        public void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            // Shows a check mark when the row has a non-empty serial. Otherwise the text the grid
            // supplied is left as it is.
            if (row != null && row.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(row["serial"])))
            {
                e.Text = "√";
            }
        }
        #endregion

        #region 事件处理

        public void doStypeChange(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 格子在修改的时候触发事件
        /// </summary>
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            // With no selected row, an empty HashObject is used, which lacks usercode and so
            // always takes the clearing branch below.
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            IHashObject row = selectedData.Clone(true);
            if (row == null)
                return;
            // A row lacking either usercode or fullname has its goods and serial fields blanked,
            // and the cleared copy replaces the selected row's data.
            if (row.GetValue<string>("usercode", "") == ""
                || row.GetValue<string>("fullname", "") == "")
            {
                row["usercode"] = "";
                row["fullname"] = "";
                row["typeid"] = "";
                row["serial"] = "";
                row["serialsel"] = "";
                this.Form.Grid.ClearSelectedRowData();
                this.Form.Grid.ModifySelectedRowData(row);
            }
        }

        /// <summary>
        ///  序列号格子行点击事件
        /// </summary>
        public void doLoadSerial(object sender, EventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            DataGrid dataGrid = null;
            //如果没有行选中
            if (grid.OldSelectedRowIndex < 0)
            {
                dataGrid = this.Form.FindFirstControl<DataGrid>();
                if (grid != dataGrid)
                    return;
            }

            bool isGridReadOnly = grid.IsReadOnly;

            // Nothing is loaded when the bill UI has no serial panel.
            if (Pack.SerialPanel == null) return;
            Pack.SerialPanelRun.IsReadOnly = grid.IsReadOnly;

            SerialPanelForm serialPanelForm = (SerialPanelForm)Pack.SerialPanelRun.ChildForm;

            //业务界面传入序列号面板和字典集合
            (serialPanelForm.Action as SerialPanelAction).SerialPanelRunner = serialpanelrunner;
            (serialPanelForm.Action as SerialPanelAction).DealedGrid = grid;
            // A read-only grid hides batch input, delete-all and the delete column, and sets the
            // serial grid's IsModifyOnly.
            serialPanelForm.MultInputSerial.IsVisible = (!isGridReadOnly);
            serialPanelForm.DeletAllSerial.IsVisible = (!isGridReadOnly);
            serialPanelForm.SerialGrid.FindColumn("delete").IsVisible = (!isGridReadOnly);
            serialPanelForm.SerialGrid.FindColumn("delete").DesignVisible = (!isGridReadOnly);
            serialPanelForm.SerialGrid.IsModifyOnly = isGridReadOnly;

            bool printPlanFlg = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
            bool reportPlanFlg = BillPrintLimitUtils.GetReportLimit(Pack.BillType);

            // Export follows the report limit for the bill type. It is turned off when the print
            // button is disabled and the print-order setting for the bill type is on.
            if ((Pack.btnPrint.IsEnabled == false && reportPlanFlg) && UserConfig.BillPrintOrder(pack.BillType))
            {
                reportPlanFlg = false;
            }

            serialPanelForm.SerialGrid.AllowExport = reportPlanFlg;

            IHashObject selectedData = grid.SelectedRowData;
            //重新加载SerialPanelForm数据和序列号输入面板
            serialpanelrunner.SerialPanelLoadData(selectedData);
        }
        /// <summary>
        /// 回车格子之后出发的事件
        /// </summary>
        public void doEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            IHashObject row = selectedData.Clone(true);
            // If the selector's bound field already has a value on the selected row, the selector
            // is cancelled and focus moves on to the next cell.
            if (row.GetValue<string>(e.Edit.DataField, "") != "")
            {
                e.Cancel = true;
                e.FocusNext = true;
            }
        }
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">指定的界面</param>
        public iniSaledSerialselMaintainAction(iniSaledSerialselMaintainForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public iniSaledSerialselMaintainAction()
            : base()
        {
        }

        
        /// <summary>
        /// 创建界面
        /// </summary>
        protected override  iniSaledSerialselMaintainForm CreateForm()
        {
            // Builds the form from the GAML layout for this page.
            return GamlReader.LoadForm<iniSaledSerialselMaintainForm>("Vch/iniSaledSerialselMaintain.gaml");
        }
    }
}
