/*
 * Shows a paged report on the difference between counted and booked stock, and opens a detail view
 * for the selected row. Initialize runs the base setup first, then fills the hint labels and date
 * fields from PageParams and SysData. doShowDetail sets the pager's configid from the selected
 * row, then opens a modal condition dialog. When that dialog reports Ok, the detail view is
 * launched with a copy of the grid's query, changed by the chosen date range.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using Carpa.Silverlight;
using CarpaClient.CreateMenu;

namespace CarpaClient.Stock
{
    public class FactAccountStockDifferenceAction : ReportBasePager<FactAccountStockDifferenceForm, FactAccountStockDifferenceServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            SetControlValueOrText();
        }
        /// <summary>
        /// PageParams must hold ktypeid, and stypeid when IfSType is set, because ToString on a
        /// missing value throws. An empty id shows the "all / current" wording in place of the
        /// name.
        /// </summary>
        private void SetControlValueOrText()
        {
            Form.strhint.Text = PageParams["ktypeid"].ToString() == "" ?
                "（所查仓库:所辖仓库（当前））" : "（所查仓库:" + PageParams["kfullname"].ToString() + "（当前））";
            if (SysData.IfSType) Form.selectstype.Text = PageParams["stypeid"].ToString() == "" ? "（所查分支机构:全部）" : "（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））";
            // The date range starts at the first day of the month from SysData and ends at its
            // current date.
            Form.serialdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            Form.strStockList.Value = PageParams["ktypeid"].ToString();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_ENTITYDIFFERENCE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_ENTITYDIFFERENCE_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            (new SetTipLineTraveler()).Set(sender, e);
        }
        internal void doShowDetail(object sender, EventArgs e)
        {
            // configid is set to 1 if the selected row has a positive sonnum and to 0 otherwise,
            // including when no row is selected. This runs before the selection check below, so
            // the grid's own query is changed even when nothing opens.
            var row = Form.grid.SelectedRowData;
            if (row != null)
                Form.grid.Pager.QueryParams["configid"] = row.GetValue<int>("sonnum", 0) > 0 ? 1 : 0;
            else
                Form.grid.Pager.QueryParams["configid"] = 0;
            if (null == Form.grid.SelectedRowData) return;
            PageAction DetailAction = ObjectFactory.Create<FactAccountStockDifferenceDetailAction>();
            var conditionSelectAction = ObjectFactory.Create<FactAccountStockDifferenceConditionAction>();
            // The handler is attached before ExecuteModal, so it is in place when the dialog
            // raises Ok.
            conditionSelectAction.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                IHashObject data = conditionSelectAction.Form.SaveData();
                // A clone is used so the overrides below go only to the detail view and the grid's
                // own query params stay as they are. ptypeid is cleared and typeid comes from the
                // row selected at the moment of Ok.
                IHashObject clonedParams = Form.grid.Pager.QueryParams.Clone();
                clonedParams["typeid"] = Form.grid.SelectedRowData["typeid"];
                clonedParams["startdate"] = data["startdate"];
                clonedParams["enddate"] = data["enddate"];
                clonedParams["isshowstop"] = PageParams["isshowstop"];
                clonedParams["ptypeid"] = "";
                clonedParams.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();

            };
            conditionSelectAction.ExecuteModal();
        }
        /// <summary>
        /// Hands the form to LIMIT_STORAGE_ENTITYDIFFERENCE and runs its ExecuteCreatPage.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            LIMIT_STORAGE_ENTITYDIFFERENCE limit = new LIMIT_STORAGE_ENTITYDIFFERENCE();
            limit._Form = this.Form;
            limit.ExecuteCreatPage();
        }

        #region 构造函数
        public FactAccountStockDifferenceAction(FactAccountStockDifferenceForm form)
            : base(form)
        { }
        public FactAccountStockDifferenceAction() { }
        #endregion
        protected override FactAccountStockDifferenceForm CreateForm()
        {
            return GamlReader.LoadForm<FactAccountStockDifferenceForm>("Stock/FactAccountStockDifference.gaml");
        }


    }

}
