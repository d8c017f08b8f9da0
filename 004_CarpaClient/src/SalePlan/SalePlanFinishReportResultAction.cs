/*
 * Drives a sales plan completion report: ShowData sends the form's query values to the grid's
 * pager, then sets column visibility and the two completion-rate captions from the form. The
 * report grid's column captions depend on the selected compare mode, so they are set again after
 * each query and again when the grid's configuration is reset. Two rendering hooks paint negative
 * growth red, per cell and in the footer total of the grow column.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.SalePlan.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.SalePlan
{
    public class SalePlanFinishReportResultAction : PageAction<SalePlanFinishReportResultForm, SalePlanFinishReportResultServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The branch picker is editable only when AppUtils.IsJmOperator is false.
            this.Form.branchid.IsEnabled = !AppUtils.IsJmOperator;
            //注意重置配置方案后，列标题问题
            Form.xwgrid.ConfigResetted += new EventHandler<EventArgs>(xwgrid_ConfigResetted);
        }

        /// <summary>
        /// Reads the "compare" value from the pager's last query parameters: 0 sets both captions
        /// to completion rate (quantity), 1 to completion rate (amount), and any other value leaves
        /// the captions as they are. With no query run yet the parameters are null and nothing
        /// changes.
        /// </summary>
        protected void xwgrid_ConfigResetted(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.xwgrid.Pager.QueryParams;
            if (queryParams == null)
            {
                return;
            }
            int imodel = queryParams.GetValue<int>("compare");
            switch (imodel)
            {
                case 0:
                    ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["upfinish"].Caption = "完成率(数量)";
                    ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["nowfinish"].Caption = "完成率(数量)";
                    break;
                case 1:
                    ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["upfinish"].Caption = "完成率(金额)";
                    ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["nowfinish"].Caption = "完成率(金额)";
                    break;
            }
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // The pager is given a clone of the form values, not the object SaveData returned.
            IHashObject data = this.Form.SaveData().Clone();
            this.Form.GetControl<DataGrid>("xwgrid").Pager.Refresh(data);

            // An empty nupname hides the forward column and the two growth columns; any text shows
            // them again. The forward column uses DesignVisible while the growth columns use
            // IsVisible.
            if (Form.nupname.Text == "")
            {
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["forward"].DesignVisible = false;
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["growcol"].IsVisible = false;
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["growpercentcol"].IsVisible = false;
            }
            else
            {
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["forward"].DesignVisible = true;
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["growcol"].IsVisible = true;
                ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["growpercentcol"].IsVisible = true;
            }

            ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["upfinish"].Caption = string.Format("完成率({0})", Form.compare.Text);
            ((XWGrid)Form.GetControl<XWGrid>("xwgrid")).Columns["nowfinish"].Caption = string.Format("完成率({0})", Form.compare.Text);
        }


        /// <summary>
        /// Red applies only to the grow and growpercent cells of a row whose grow is below zero.
        /// The field names are compared in lower case. For example, grow = -3 colours both cells
        /// red, while grow = 0 leaves them unchanged.
        /// </summary>
        internal void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            if (row.GetValue<decimal>("grow") < 0)
            {
                if ((e.Column.DataField.ToLower() == "grow") || (e.Column.DataField.ToLower() == "growpercent"))
                {
                    e.TextColor = "red";
                }
            }
        }

        /// <summary>
        /// Sums grow over every bound row and colours the grow footer red when the total is
        /// negative, otherwise black. For example, rows of 10 and -15 give -5, so the footer turns
        /// red.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            if (Form.xwgrid.DataSource == null)
                return;
            decimal growTotal = 0;
            foreach (HashObject item in (System.Collections.IEnumerable)Form.xwgrid.DataSource)
            {
                // Convert.ToDecimal turns a null value into 0, so rows without grow add nothing;
                // every item must be a HashObject or the loop's cast throws.
                growTotal += Convert.ToDecimal(item["grow"]);
            }
            if (growTotal < 0)
                Form.xwgrid.FindColumn("grow").FooterTextColor = "red";
            else
                Form.xwgrid.FindColumn("grow").FooterTextColor = "black";
        }


        public SalePlanFinishReportResultAction(SalePlanFinishReportResultForm form)
            : base(form)
        {

        }
        public SalePlanFinishReportResultAction()
            : base()
        {
        }

        protected override SalePlanFinishReportResultForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanFinishReportResultForm>("SalePlan/SalePlanFinishReportResult.gaml");
        }
    }
}
