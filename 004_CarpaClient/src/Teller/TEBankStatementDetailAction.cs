/*
 * Shows a paged bank statement report with add, modify, delete and filter commands. Initialize
 * gates export, print and delete on permission flags. Add and modify open the statement edit page
 * as a modal dialog. Each command hooks the dialog's Closing event to refresh the grid pager.
 * Modify and delete only proceed for manually entered statements that are not ticked, and the
 * server makes the final day-end settlement check asynchronously.
 */
using System;
using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Teller.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Teller
{
    /// <summary>
    /// 对账单查询
    /// </summary>
    public class TEBankStatementDetailAction : ReportBasePager<TEBankStatementDetailForm, TEBankStatementDetailServiceProxy>
    {
        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.grid.AllowExport = Limit.LIMIT_TELLER_BANKSTATEMENT_EXPORT;
            Form.acReport.AllowExport = Limit.LIMIT_TELLER_BANKSTATEMENT_EXPORT;
            Form.acReport.AllowPrint = Limit.LIMIT_TELLER_BANKSTATEMENT_PRINT;
            Form.Delete.IsEnabled = Limit.LIMIT_TELLER_BANKSTATEMENT_DEL;
            // The supplier name field is shown only when the product name is "A8".
            Form.Sfullname.IsVisible = AppUtilsClient.produceName == "A8";
        }

        /// <summary>
        /// 添加按钮条层事件
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            // The new statement is seeded with the current stype value and sfullname text from
            // this report.
            pageParams["stypeid"] = Form.Stype.Value;
            pageParams["sfullname"] = Form.Sfullname.Text;
            TEBankStatementEditAction action = ObjFty.NewT<TEBankStatementEditAction>();
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Closing += (sender1, e1) => { Form.grid.Pager.Refresh(); };
        }


        /// <summary>
        /// 编辑按钮条层事件
        /// </summary>
        internal void doModify(object sender, EventArgs e)
        {
            // Rows without an isdaysum value default to 1 and are ignored, as are day-summary
            // rows. Only rows with isdaysum explicitly 0 can be edited.
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            if (rowdata.GetValue<int>("isdaysum",1)==1)return;
            // A sourceid of 1 marks a manually entered statement. Any other source is refused with
            // a message.
            if (rowdata.GetValue<int>("sourceid", 0) == 1)
            {
                //有勾兑对账的判断
                if (rowdata.GetValue<string>("ischeckrelevance", "") == "√")
                {
                    MessageBox.Show("已勾对的对账单不能修改！");
                    return;
                }
                // The server reports -1 when the statement's day is already settled. In that case
                // the edit page is never opened.
                Service.doCheckSettlement(rowdata.GetValue<int>("id", 0), result =>
                {
                    if (result == -1)
                    {
                        MessageBox.Show("该对账单已经日结，不能修改！");
                        return;
                    }
                    TEBankStatementEditAction action = ObjFty.NewT<TEBankStatementEditAction>();
                    // The selected row data itself is passed as the edit page's parameters, so the
                    // editor starts from the row's values.
                    action.PageParams = rowdata;
                    action.ExecuteModal();
                    action.Form.Closing += (sender1, e1) =>
                    {
                        Form.grid.Pager.Refresh();
                    };
                });
            }
            else
                MessageBox.Show("非手工录入的对账单不能修改！");
        }

        /// <summary>
        /// 删除按钮条层事件
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            // This uses the same guards as doModify: a missing isdaysum is treated as a summary
            // row, and only manual, unticked rows reach the server.
            if (rowdata.GetValue<int>("isdaysum", 1) == 1) return;    
            if (rowdata.GetValue<int>("sourceid", 0) == 1)
            {
                if (rowdata.GetValue<string>("ischeckrelevance", "") == "√")
                {
                    MessageBox.Show("已勾对的对账单不能删除！");
                    return;
                }
                // The server performs the delete and the settlement check in a single call. A -1
                // result means nothing was removed because the day is settled.
                Service.doDelete(rowdata.GetValue<int>("id", 0), result =>
                {
                    #region

                    if (result == -1)
                    {
                        MessageBox.Show("该对账单已经日结，不能删除！");
                    }
                    else
                    {
                        string msg = "删除成功！";
                        MessageBox.Show(msg);
                        //刷新
                        Form.grid.Pager.Refresh();
                    }

                    #endregion
                });
            }
            else
                MessageBox.Show("非手工录入的对账单不能删除！");
        }

        /// <summary>
        /// 查询按钮条层过滤条件
        /// </summary>
        internal void doFilter(object sender, EventArgs e)
        {

            IHashObject pageParams = new HashObject();
            // The input dialog receives notre=1 as its only parameter.
            pageParams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(TEBankStatementDetailInputAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The filter values from the dialog reload this page at its own URL, replacing the
                // current query.
                IHashObject param = action.Form.SaveData(false, true);
                Form.Refresh(Form.Url, param);
            };
        }


        public TEBankStatementDetailAction(TEBankStatementDetailForm form)
            : base(form)
        {
        }

        public TEBankStatementDetailAction()
        {
        }

        protected override TEBankStatementDetailForm CreateForm()
        {
            return GamlReader.LoadForm<TEBankStatementDetailForm>("Teller/TEBankStatementDetail.gaml");
        }

    }

}
