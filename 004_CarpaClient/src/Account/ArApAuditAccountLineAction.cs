/*
 * Drives a paged report form for one reconciliation line. It fills the date and name labels from
 * the page parameters and gates print and export on fixed permissions. It toggles a zero-row
 * filter flag in PageParams and reloads the grid with it. It also opens a detail dialog seeded
 * from the selected row plus the page parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;

using CarpaClient.Plug;
using CarpaClient.Utils;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class ArApAuditAccountLineAction : ReportBasePager<ArApAuditAccountLineForm, CarpaServer.Account.Proxy.ArApAuditAccountLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // ToString is called directly on each value, so startdate, enddate and cfullname must
            // all be present and non-null in PageParams.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.cLable.Text = PageParams["cfullname"].ToString();
        }


        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_PRINT;
        }
        #region 方法
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        /// <summary>
        ///  查看明细帐
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            var action = ObjectFactory.Create<PageAction>(typeof(ShowDetailConditionAction));
            // The selected row becomes the detail page's parameter set, so queryinvoice is written
            // into the row itself. This page's parameters are then copied into the same set.
            row["queryinvoice"] = PageParams.GetValue<int>("queryinvoice");
            action.PageParams = row;
            this.PageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
        }


        public void IfShowZero(object sender, EventArgs e)
        {
            var param = this.PageParams;
            // The button caption doubles as the toggle state. When it shows the first text, the
            // flag becomes "1" and the caption switches to the second text; any other caption sets
            // "0" and switches back. The refresh then reloads with the updated PageParams.
            if (Form.showZero.Text == "不显示全为零的项")
            {
                param["IfShowZero"] = "1";
                Form.showZero.Text = "显示全为零的项";
            }
            else
            {
                param["IfShowZero"] = "0";
                Form.showZero.Text = "不显示全为零的项";
            }
            Form.grid.Pager.RefreshPage(this.PageParams);
        }
        #endregion

        public ArApAuditAccountLineAction(ArApAuditAccountLineForm form)
            : base(form)
        {
        }

        public ArApAuditAccountLineAction()
        { }

        /// <summary>
        /// The form is built from the named GAML layout rather than constructed in code.
        /// </summary>
        protected override ArApAuditAccountLineForm CreateForm()
        {
            return GamlReader.LoadForm<ArApAuditAccountLineForm>("Account/ArApAuditAccountLine.gaml");
        }
    }
}
