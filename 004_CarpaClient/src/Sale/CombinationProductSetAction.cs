/*
 * Drives a paged grid of combination product templates. It opens the template bill page to add,
 * view or edit a row, and filters the grid through a modal filter page. It also runs batch delete,
 * stop, start, audit and reverse-audit. Each batch handler checks the selected rows' ischeck and
 * isstop status text and joins their combinationproductid values into one comma-separated string.
 * It then asks the user to confirm, calls Service.BatchExec with an exectype code, and refreshes
 * the current page in the service callback. Export and print rights come from Limit flags, and the
 * form layout is read from a GAML file.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;


namespace CarpaClient.Sale
{
    public class CombinationProductSetAction : ReportBasePager<CombinationProductSetForm, CombinationProductSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Hover handling is handed to SetTipDetailTraveler, which gets the grid's sender and event
        /// arguments unchanged.
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            // No billnumberid is set here, unlike ShowBill and DoEdit, so the bill page opens with
            // no existing template id.
            PageAction actionAdd = ObjectFactory.Create<PageAction>(typeof(CombinationProductSetBillAction)); 
            actionAdd.ExecuteMDI(); 
        }
        internal void ShowBill(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            UIUtils.CheckError(item == null, "请先选择模板！"); 
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationProductSetBillAction));
            // ToLower turns the name into "combinationproductid", the same key the batch handlers
            // read, and the value is read as an int.
            action.PageParams["billnumberid"] = item.GetValue<int>("CombinationProductID".ToLower());
            // The readonly flag is the only difference from DoEdit, which opens the same bill page
            // with the same id.
            action.PageParams["readonly"] = true;
            action.ExecuteMDI(); 
        }

        internal void DoEdit(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            UIUtils.CheckError(item == null, "请先选择模板！"); 
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationProductSetBillAction));
            action.PageParams["billnumberid"] = item.GetValue<int>("CombinationProductID".ToLower());			
            action.ExecuteMDI(); 
        }

        internal void DoBatchDelete(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请先选择需要删除的模板！");
            HashObject param = new HashObject();
            // The id list starts empty and each row prepends a comma, so ids 12 and 15 give
            // ",12,15" with a leading comma that the service receives as is.
            param["combinationproductid"] = string.Empty;
            param["exectype"] = "del";
            foreach (HashObject item in list)
            {
                // The ischeck default of "" means a row lacking that field never matches the
                // audited text, so it passes this check.
                if (item.GetValue<string>("ischeck", "") == "已审核")
                {
                    UIUtils.CheckError(true, "只能删除未审核的模板，请确认后再试！");
                }
                param["combinationproductid"] = param["combinationproductid"] + "," + item["combinationproductid"];
            }
            // BatchExec runs only inside the confirm delegate, and the page refresh and success
            // message run in its completion callback. This makes the grid reload after the service
            // call returns, not before.
            MessageBoxConfirm.ConfirmOk("将对当前选中明细进行批量删除，确定继续？", delegate()
            {
                Service.BatchExec(param, delegate()
                {
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("批量删除成功！");
                });
            });
        }

        internal void DoBatchStop(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请先选择需要停用的模板！");
            HashObject param = new HashObject();
            // exectype selects the batch operation on the service side: this handler sends "stop",
            // and the others send "del", "start", "audit" or "reverseaudit".
            param["exectype"] = "stop";
            param["combinationproductid"] = string.Empty;
            foreach (HashObject item in list)
            {
                // Stopping requires an audited row, and the next check rejects a row whose isstop
                // text already shows the not-enabled state.
                if (item.GetValue<string>("ischeck", "") == "未审核")
                {
                    UIUtils.CheckError(true, "只能停用已审核的模板，请确认后再试！");
                }
                // Unlike ischeck, isstop is read with no default value.
                if (item.GetValue<string>("isstop") == "未启用")
                {
                    UIUtils.CheckError(true, "选择模板已是停用状态，请确认后再试！");
                }
                param["combinationproductid"] = param["combinationproductid"]+","+item["combinationproductid"];
            }
            MessageBoxConfirm.ConfirmOk("将对当前选中明细进行批量停用，确定继续？", delegate()
            {
                Service.BatchExec(param, delegate()
                {
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("批量停用成功！");
                });
            });
        }

        internal void DoBatchStart(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请先选择需要启用的模板！");
            HashObject param = new HashObject();
            param["exectype"] = "start";
            param["combinationproductid"] =string.Empty;
            foreach (HashObject item in list)
            {
                // Starting mirrors stopping: the row must be audited and must not already show the
                // enabled isstop text.
                if (item.GetValue<string>("ischeck", "") == "未审核")
                {
                    UIUtils.CheckError(true, "只能启用已审核的模板，请确认后再试！");
                }
                if (item.GetValue<string>("isstop") == "已启用")
                {
                    UIUtils.CheckError(true, "选择模板已是启用状态，请确认后再试！");
                }
                param["combinationproductid"] = param["combinationproductid"] + "," + item["combinationproductid"];
            }
            MessageBoxConfirm.ConfirmOk("将对当前选中明细进行批量启用，确定继续？", delegate()
            {
                Service.BatchExec(param, delegate()
                {
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("批量启用成功！");
                });
            });
        }

        internal void DoBatchAudit(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请先选择需要审核的模板！");
            HashObject param = new HashObject();
            param["exectype"] = "audit";
            param["combinationproductid"] = string.Empty;
            foreach (HashObject item in list)
            {
                // Audit rejects rows whose ischeck text is already audited, so only unaudited rows
                // are collected.
                if (item.GetValue<string>("ischeck", "") == "已审核")
                {
                    UIUtils.CheckError(true, "选择模板已是审核状态，请确认后再试！");
                }
                param["combinationproductid"] = param["combinationproductid"] + "," + item["combinationproductid"];
            }
            MessageBoxConfirm.ConfirmOk("审核后的模板将不允许删除、修改，请确认是否继续？", delegate()
            {
                Service.BatchExec(param, delegate()
                {
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("批量审核成功！");
                });
            });
        }

        internal void DoBatchReverseAudit(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请先选择需要反审核的模板！");
            HashObject param = new HashObject();
            param["exectype"] = "reverseaudit";
            param["combinationproductid"] = string.Empty;
            foreach (HashObject item in list)
            {
                // Reverse audit is the inverse, rejecting rows that are still unaudited.
                if (item.GetValue<string>("ischeck", "") == "未审核")
                {
                    UIUtils.CheckError(true, "选择模板已是未审核状态，请确认后再试！");
                }
                param["combinationproductid"] = param["combinationproductid"] + "," + item["combinationproductid"];
            }
            MessageBoxConfirm.ConfirmOk("反审核后，模板将处于原始草稿状态，其他单据均不能直接引用;\n 请确认是否继续？", delegate()
            {
                Service.BatchExec(param, delegate()
                {
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("批量反审核成功！");
                });
            });
        }


        internal void DoFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationProductFilterAction));
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns. It takes the filter form's
            // saved data and passes it to the pager as refresh criteria, which reloads the grid
            // with those conditions.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject hObject = action.Form.SaveData();
                Form.grid.Pager.Refresh(hObject);
            };
        }

        #region 功能权限控制


        /// <summary>
        /// Export permission is the Limit flag for the combination product set bill, and the base
        /// pager class consults it through this override.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_EXPORT;
        }

        /// <summary>
        /// Print permission is gated the same way by its own Limit flag.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_PRINT;
        }
        #endregion


        /// <summary>
        /// Both constructors pass straight to the base pager, one with an existing form and one
        /// without.
        /// </summary>
        public CombinationProductSetAction(CombinationProductSetForm form) : base(form)
        { 
        }

        public CombinationProductSetAction() : base()
        { 
        }

        /// <summary>
        /// The form is built from the Sale/CombinationProductSet.gaml layout, and Form.grid used by
        /// every handler above comes from this form.
        /// </summary>
        protected override CombinationProductSetForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationProductSetForm>("Sale/CombinationProductSet.gaml"); 
        }
    }
}
