/*
 * Shows a paged report grid bounded by a start and end date. Initialize copies those dates from
 * PageParams and shows the stypeid column only when SysData.IfSType is set. Export and print are
 * gated by two Limit flags. Row handlers open the selected bill, show hover tips, or open a modal
 * balance dialog seeded with a copy of the selected row. The refresh handler opens a modal input
 * dialog and, on OK, reloads the grid with PageParams merged with the dialog's data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaClient.Finance;
using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;
using CarpaClient.Stock;
using CarpaServer.Repair.Proxy;
using SelneFen.Repair;

namespace CarpaClient.Repair
{
    public class SxDzCxAction : ReportBasePager<SxDzCxForm, SxDzCxServiceProxy>
    {
        public SxDzCxAction(SxDzCxForm form)
            : base(form)
        {
        }

        public SxDzCxAction()
        {
        }

        protected override SxDzCxForm CreateForm()
        {
            return GamlReader.LoadForm<SxDzCxForm>("Repair/SxDzCx.gaml");
        }

        #region 初始化页面
        public override void Initialize()
        {
            base.Initialize();
            // Assumes the caller placed startdate and enddate into PageParams before Initialize
            // runs.
            this.Form.startdate.Text = base.PageParams["startdate"].ToString();
            this.Form.enddate.Text = base.PageParams["enddate"].ToString();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        #endregion
        #region 报表功能导入/导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_SEND_ACCOUNT_QUERY_PRINT;
        }
        #endregion


        #region 查看单据
        /// <summary>
        /// 查看明细单据浏览器事件
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the row currently selected in the grid, in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        #endregion

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Sets the hover tip for the row under the mouse.
            new SetTipDetailTraveler().Set(sender, e);
        }

        #region 结算
        /// <summary>
        /// 结算所选单据事件
        /// </summary>
        public void doJsGc(object sender, EventArgs e)
        {

            //此单据行为空，不结算
            if (this.Form.grid.SelectedRowData == null)
                return;
            // The row is copied into a new HashObject, so the keys added below go only into that
            // copy, not into the grid's row object.
            IHashObject aobj = this.Form.grid.SelectedRowData;
            IHashObject formObj = new HashObject();
            aobj.CopyTo(formObj);
            // The date is turned into a string, and the three *_fullname values are repeated under
            // the bfullname, efullname and sfullname keys.
            formObj["balancetype"] = 2;
            formObj["billdate"] = Galbenia.Common.DateUtils.DateToStr(aobj["billdate"]);
            formObj["bfullname"] = aobj["btypeid_fullname"];
            formObj["efullname"] = aobj["etypeid_fullname"];
            formObj["sfullname"] = aobj["stypeid_fullname"];
            // The parameters are copied into the new page's PageParams before ExecuteModal, so
            // they are in place when the dialog opens.
            PageAction acc = ObjectFactory.Create<PageAction>(typeof(BalanceProcessAction));
            formObj.CopyTo(acc.PageParams);
            acc.ExecuteModal();
        }
        #endregion

        #region 查询
        /// <summary>
        /// 输入查询条件后刷新列表事件
        /// </summary>

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject newparams = new HashObject();
            newparams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SxDzInputAction));
            // The Ok handler is set before ExecuteModal; the form data is copied over PageParams,
            // so a key in both takes the form's value.
            action.PageParams = newparams;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The dialog returns its dates under startDate and endDate (capital D), unlike the
                // lowercase keys Initialize reads from PageParams.
                IHashObject aobj = action.Form.SaveData();
                this.Form.startdate.Text = aobj["startDate"].ToString();
                this.Form.enddate.Text = aobj["endDate"].ToString();
                // Both sources are merged into a new object, so this page's PageParams stays
                // unchanged and each later refresh starts again from the original parameters.
                IHashObject merged = new HashObject();
                this.PageParams.CopyTo(merged);
                aobj.CopyTo(merged);
                GridPagerRefresh.doGridPagerRefresh(merged, null, null, this.Form.grid);

            };
            action.ExecuteModal();
        }
        #endregion
    }
}
