/*
 * Runs a money bill form that reduces receivables, and also acts as an initial-balance bill when
 * the page parameter isini is "1". In that mode InitlizeIniBill retitles the form and shows the
 * completed-amount column, and doIniSaveCheck validates each grid row before saving. Currency
 * changes recalculate column totals, and OnLoaded can start an import by itself. _refreshUI
 * toggles editability from the hidden read-only flag. InitlizeDataGrid wires the grid's party
 * selectors back to this action's row callbacks.
 */
using CarpaClient;
using CarpaClient.QP.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using SelneFen.Common;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using SelneFen.QP.Vch;
using CarpaClient.Vch;
using CarpaClient.vch;

namespace SelneFen.Vch
{
    public class GatherReduceBillAction : MoneyBillAction<GatherReduceBillForm, GatherReduceBillServiceProxy>
    {
        public override void _refreshUI()
        {
            string readonlygrid = this.Form.hdnGridReadOnly.Value.ToString();
            // Only "1" makes the form read-only. Besides the header controls, the account selector
            // and the charge-off total are greyed out too. The close and audit buttons are
            // available only in that read-only state.
            bool ifEnbaled = readonlygrid != "1";
            IControl[] controls = {
                                 Form.BillDate, 
                                 Form.BillCode,  
                                 Form.Employee,  
                                 Form.Subsite, 
                                 Form.Department,
                                 Form.Explain,
                                 Form.Comment,
                                 Form.ShowHeadDetail,
                                 Form.UserCodeOrFullName,
                                 Form.QueryFilter,
                                 Form.QueryPtype,
                                 Form.btnSendMessage,
                                 Form.LoadAuditBill,
                                 Form.LoadDraft,
                                 Form.VaildataDraft,
                                 Form.VaildataSave,
                                 Form.Atypeid1CanSelect,
                                 Form.Currency,
                                 Form.NChargeOffTotal
                              };
            this.BatchEnabled(controls, ifEnbaled);//批量灰化
            this.Form.Grid.IsReadOnly = !ifEnbaled;
            this.Form.btnClose.IsEnabled = !ifEnbaled;
            this.Form.auditBill.IsVisible = !ifEnbaled;
            if (ifEnbaled)
            {
                this.RateVisible();
            }
        }

        protected override void InitlizeIniBill()
        {
            base.InitlizeIniBill();
            // The same title is set on both the window and the pack's title label.
            Form.Title = Pack.lblTitle.Text = "期初应收减少单";

            // Import stays visible only if it already was and the initial-bill import limit allows
            // it; the AND can hide the button but never shows a hidden one.
            this.Form.Import.IsVisible = this.Form.Import.IsVisible && CarpaClient.Limit.LIMIT_INI_BILLS_IMPORT;
            (this.Pack.NChargeOffTotal as TextEditBase).IsReadOnly = true;

            DataGrid grid = this.Pack.Grid;
            // The completed-amount column is shown only when the grid defines it; a grid without
            // it is left as it is.
            Column col = grid.FindColumn("ncompletetotal");
            if (col != null)
            {
                col.IsVisible = true;
            }
        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // Base checks run first; the money-detail grid check runs only when they pass.
            return base.doSaveCheck(data) && CursorControl.CheckMoneyDetailsData(data,Form.Grid,this.Pack.BillType);
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (this.Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
            {
                this.doModiBill(sender, e);
            }
        }
        public void doRedWord1(object sender, EventArgs e)
        {
            if (this.Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
            {
                this.doRedWord(sender, e);
            }
        } 
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (this.Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
            {
                this.dobtnPrintRecord(sender, e);
            }
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (this.Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
            {
                this.dobtnBillLog(sender, e);
            }
        }

        public void DoUpFile(object sender, EventArgs e)
        {

            // Unlike the plain button guard, upload also needs the bill assistant panel to be
            // visible; otherwise the click is ignored.
            if (!this.Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;

            //readonly:单据的读写状态有新增，查询，修改
            //billtype：单据类型
            //billnumberid：单据 ID，新单据没有 ID
            HashObject ho = new HashObject();
            // The parameters match the expense bill upload: read-only flag, bill type, fixed index
            // type 0, bill id and bill GUID.
            ho["readonly"] = Form.hdnGridReadOnly.Value.ToString(); 
            ho["billtype"] = Form.BillType.Value;
            ho["billindextype"] = 0;
            ho["billnumberid"] = Form.BillNumberId.Value;
            ho["guid"] = Pack.BillGuid;

            //新增文档
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>() as QP_BillUpFileAction;
            ho.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();

            // Confirming clears the attachment popup, then rebuilds it and marks the form changed
            // only when the returned count is above 0.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);

                var dt = upAction.GetUpData;
                if (dt.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.Draft);
                }

            };
        }


        protected override bool doIniSaveCheck(IHashObject billInfo)
        {
            // Outside initial-balance mode this extra check always passes.
            if (this.PageParams.GetValue<string>("isini") != "1")
                return true;

            // Rows come from the grid's saved data. Null or keyless entries, such as a trailing
            // blank row, are skipped, but the numbering in messages still counts them.
            IList list = (IList)Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = list[i] as IHashObject;
                //是一个空行或最后一行
                if (data == null || data.Count == 0)
                {
                    continue;
                }
                else
                {
                    decimal ncompletetotal, ntotal;
                    // TryParse leaves the value at 0 when the text is missing or not a number, so
                    // an empty completed amount can never exceed the total.
                    decimal.TryParse(data.GetValue<string>("ncompletetotal"), out ncompletetotal);
                    decimal.TryParse(data.GetValue<string>("ntotal"), out ntotal); 

                    // Messages use the 1-based row number. If list index 2 has ncompletetotal 150
                    // and ntotal 100, the alert names row 3, and the save stops at that first
                    // failing row.
                    if (UIUtils.CheckAlert(ncompletetotal > ntotal, "单据第{0}行已结算原币金额不能大于原币金额！", i + 1))
                        return false;
                    // When brands are in use, every non-empty row must carry a lanvatotypeid; a
                    // missing key counts as empty through the "" default.
                    if ((SysData.useLanvatoType) && string.IsNullOrEmpty(data.GetValue<string>("lanvatotypeid","")))
                        if (UIUtils.CheckAlert(true, "单据第 {0} 行品牌名称不能为空！", i + 1))    //提示行 +1
                            return false;
                }

            }
            return true;
        }

        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // Currency changes recalculate column totals only in initial-balance mode; in any
            // other mode this override does nothing.
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                SetColumnTotalMoney();
            }
        }
        public void ImportData(object sender,EventArgs e)
        {
            this.ImportIniData("期初应收减少单导入模板.xml");
        }
        internal void OnLoaded(object sender, EventArgs e)
        {
            // The import starts on load only in initial-balance mode with a dr parameter present;
            // the value of dr is not read.
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1" && this.PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
        }

        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            // The dataGrids argument is ignored: the base setup always receives just the main
            // grid.
            base.InitlizeDataGrid(new DataGrid[] { Form.Grid });
            XWSelectorColumn[] xwSelectorColumns = GetXWSelector(this.Form.Grid);
            // With no selector columns there is nothing to wire, and selectors that are not
            // BtypeColumnSelector are skipped.
            if (xwSelectorColumns == null) return;
            foreach (XWSelectorColumn xwSelectorColumn in xwSelectorColumns)
            {
                CarpaClient.Common.BtypeColumnSelector selctor = xwSelectorColumn.Selector as CarpaClient.Common.BtypeColumnSelector;
                if (selctor == null) continue;
                // Each party selector gets the pack and grid, this action's after-selection and
                // row-mapping callbacks, and the setting that shows all party types.
                selctor.Pack = this.Pack;
                selctor.grid = this.Pack.Grid;
                selctor.AfterRunner = AfterPTypeSelector;//选择商品，等行数据返回后的处理
                selctor.ToRowData = ToRowData;
                selctor.captionType = CarpaServer.Utils.Proxy.BtypeTypeEnum.all;

            }
        }
        public GatherReduceBillAction(GatherReduceBillForm form) : base(form) { }
        public GatherReduceBillAction() { }
        protected override GatherReduceBillForm CreateForm()
        {
            return GamlReader.LoadForm<GatherReduceBillForm>("Vch/GatherReduceBill.gaml");
        }
    }
}
