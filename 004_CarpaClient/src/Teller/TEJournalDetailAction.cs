/*
 * Drives the cash and bank journal detail report. Initialize sets the export, print and delete
 * rights from the iscash page parameter, and the grid's selected row feeds the add, modify, delete
 * and drill-down handlers. Modify and delete first reject rows that are settled, matched (bank
 * only) or dated before the query start time. They then ask the service to check settlement or to
 * delete, and refresh the grid pager in the callback or when the edit form closes. Filtering
 * reopens the input dialog and reloads this form with the new parameters, and the two query
 * handlers open the source voucher or bill modally.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient.Teller;
using CarpaClient.Common;
using CarpaServer.AC.Proxy;
using CarpaClient.AC;
using CarpaClient.Plug;

namespace CarpaClient.Teller
{
    /// <summary>
    /// Paged report action that ties the journal detail form to the journal detail service proxy.
    /// </summary>
    public class TEJournalDetailAction : ReportBasePager<TEJournalDetailForm, CarpaServer.Teller.Proxy.TEJournalDetailServiceProxy>
    {
        public TEJournalDetailAction(TEJournalDetailForm form)
            : base(form)
        {
        }

        public TEJournalDetailAction()
        {
        }

        protected override TEJournalDetailForm CreateForm()
        {
            // The layout is read from this gaml path at run time, so the path must match the
            // resource file.
            return GamlReader.LoadForm<TEJournalDetailForm>("Teller/TEJournalDetail.gaml");
        }

        #region 查询列表
        public override void Initialize()
        {
            base.Initialize();
            // Each right uses the cash limit when iscash is true and the bank limit otherwise; a
            // missing iscash reads as false, so the bank limits apply.
            Form.grid.AllowExport = (PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_CASHJOURNAL_EXPORT) || (!PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_BANKJOURNAL_EXPORT);
            Form.acReport.AllowExport = (PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_CASHJOURNAL_EXPORT) || (!PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_BANKJOURNAL_EXPORT);
            Form.acReport.AllowPrint = (PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_CASHJOURNAL_PRINT) || (!PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_BANKJOURNAL_PRINT);
            Form.Delete.IsEnabled = (PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_CASHJOURNAL_DEL) || (!PageParams.GetValue<bool>("iscash", false) && Limit.LIMIT_TELLER_BANKJOURNAL_DEL);
            Form.QueryVoucher.IsVisible = Limit.LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH;
            // The Sfullname field is shown only when produceName equals "A8".
            Form.Sfullname.IsVisible = AppUtilsClient.produceName == "A8";
        }
        #endregion

        #region 增
        internal void doAdd(object sender, EventArgs e)
        {
            // A new entry starts with the type, name and cash flag currently set in the report's
            // filter controls.
            IHashObject arg =new HashObject();
            arg["stypeid"] = Form.Stype.Value;
            arg["sfullname"] = Form.Sfullname.Text;
            arg["iscash"] = Form.IsCash.Value;
            var action = ObjFty.NewT<TEJournalEditAction>();
            action.PageParams = arg;
            action.ExecuteModal();
            (action as TEJournalEditAction).Form.Closing += (sender1, e1) =>
            {
                // Refreshing the pager when the editor closes reloads the current page so the new
                // entry appears.
                Form.grid.Pager.Refresh();
            };
        }
        #endregion

        #region 改
        internal void doModify(object sender, EventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;

            // A null IsCash value counts as 0, a bank journal; only 1 means cash.
            bool IsCash = (int)(Form.IsCash.Value ?? 0) == 1;
            // A row without isdaysum defaults to 1 and is treated as settled, so modify quietly
            // does nothing for it.
            if (rowdata.GetValue<int>("isdaysum", 1) == 1) return;//已经日结过了，点修改不执行
            // The matched check looks for the "√" mark in ischeckrelevance and applies only to
            // bank journals.
            if (!IsCash && rowdata.GetValue<string>("ischeckrelevance", "") == "√")
            {
                MessageBox.Show("已勾对记账不能修改！");
                return;
            }
            // A row whose business date is before the query start time counts as opening data. An
            // empty StartTime skips this check, and a missing businessdate counts as today.
            if (Form.StartTime.Value != null && Form.StartTime.Value.ToString() != "" && Convert.ToDateTime(Form.StartTime.Value) > (rowdata.GetValue<DateTime>("businessdate", DateTime.Now.Date)))
            {
                MessageBox.Show("期初数据，不能修改！");
                return;
            }
            
            // After the local checks, the server checks settlement again by row id (0 if missing);
            // -1 means settled, and any other result opens the editor.
            this.Service.doCheckSettlement(rowdata.GetValue<int>("id", 0), delegate(int result)
            {
                if (result == -1)
                {
                    MessageBox.Show("该日记账已经日结，不能修改！");
                    
                }
                else 
                {
                    var action = ObjFty.NewT<TEJournalEditAction>();
                    // The editor gets the selected row hash as its parameters, with iscash set
                    // from the form's cash flag.
                    action.PageParams = rowdata;
                    action.PageParams["iscash"] = Form.IsCash.Value;
                    action.ExecuteModal();
                    (action as TEJournalEditAction).Form.Closing += (sender1, e1) =>
                    {
                        Form.grid.Pager.Refresh();
                    };
                }
            });
        }
        #endregion

        #region 删
        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            bool IsCash = (int)(Form.IsCash.Value ?? 0) == 1;

            if (rowdata.GetValue<int>("isdaysum", 1) == 1) return; //已经日结过了不能删

            if (!IsCash  && rowdata.GetValue<string>("ischeckrelevance", "") == "√")
            {
                MessageBox.Show("已勾对记账不能删除！");
                return; 
            }
            if (Form.StartTime.Value != null && Form.StartTime.Value.ToString() != "" && Convert.ToDateTime(Form.StartTime.Value) > (rowdata.GetValue<DateTime>("businessdate", DateTime.Now.Date)))
            {
                MessageBox.Show("期初数据，不能删除！");
                return;
            }
            
            // DataType is 1 for cash and 2 for bank; for example, IsCash null becomes 0 and gives
            // 2.
            int DataType = (int)(Form.IsCash.Value ?? 0) == 0 ? 2 : 1;
            // The server delete uses the same -1 signal for a settled journal; the pager is
            // refreshed only on success.
            this.Service.doDelete(rowdata.GetValue<int>("id", 0), DataType, delegate(int result)
            {
                if (result == -1) MessageBox.Show("该日记账已经日结，不能删除！");
                else
                {
                    string msg = "删除成功！";
                    MessageBox.Show(msg);
                    Form.grid.Pager.Refresh();
                }
            });
        }
        #endregion

        //按条件筛选

        internal void doFilter(object sender, EventArgs e)
        {
            // The filter dialog gets the current cash flag plus notre set to 1.
            var action = ObjectFactory.Create<PageAction>(typeof(TEJournalDetailInputAction));
            var coll = new HashObject();
            coll["iscash"] = Form.IsCash.Value;
            coll["notre"] = 1;
            action.PageParams = coll;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // On Ok, the dialog's saved data becomes this form's new parameters, and the same
                // URL is reloaded with them.
                var pageParms = action.Form.SaveData();
                Form.Refresh(Form.Url, pageParms);
            };
        }

        /// <summary>
        /// 查询清欠收息单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQueryVoucher(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // The handler does nothing unless a row is selected and it carries a
            // voucherbillnumberid.
            if (rowData == null || rowData["voucherbillnumberid"] == null)
                return;

            HashObject isln = new HashObject();
            isln.Add("BillnumberId", rowData["voucherbillnumberid"]);
            isln.Add("showsourcebill", "1");
            isln.Add("istevoucherselector", "1");
            isln.Add("queryauditatype", 1);
            // NewVoucherShow chooses between the built-in voucher bill window and a page whose URL
            // is looked up by code 210.
            if (SysData.NewVoucherShow)
            {
                CarpaClient.AC.SpecialtyUIVoucherBill pw = new CarpaClient.AC.SpecialtyUIVoucherBill();
                pw.PageParams = isln;
                pw.ShowModal();
            }
            else
            {
                IHashObject objdata = CommonUtils.doReturnVchUrl(210); //210 查询清欠收息的单据
                UIUtils.CheckError(objdata["url"] == null, "没有找到单据链接地址！");

                // The width is fixed at 970, while the height comes from the lookup result.
                objdata["width"] = 970;
                PageManager.ShowModal(objdata["url"].ToString(), isln, Convert.ToDouble(objdata["width"]), Convert.ToDouble(objdata["height"]));
            }
        }

        internal void doQueryGoodsBill(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // The handler runs only when the selected row has a goodsbillnumerid value.
            if (rowData == null || rowData["goodsbillnumerid"] == null)
                return;
            HashObject isln = new HashObject();
            IHashObject objdata = CommonUtils.doReturnVchUrl(310);  //310 查询放款 
            UIUtils.CheckError(objdata["url"] == null, "没有找到单据链接地址！");
            // The bill id is passed under both the BillnumberId and billnumberid keys.
            isln.Add("BillnumberId", rowData["goodsbillnumerid"]);
            isln.Add("billnumberid", rowData["goodsbillnumerid"]);
            isln.Add("showsourcebill", "1");
            objdata["width"] = 970;
            PageManager.ShowModal(objdata["url"].ToString(), isln, Convert.ToDouble(objdata["width"]), Convert.ToDouble(objdata["height"]));
        }

    }
}
