/*
 * Runs a paged summary report that works like the detail report but masks two cost columns. It
 * also lets the user rerun the query with a different showZero flag. Two button handlers each
 * clone the pager's current query parameters and change only showZero. They swap which of the two
 * zero buttons is visible and refresh the pager, so every other filter is kept. doShowDetail opens
 * BTypeGiveMeDetailAction for the selected row, which is the detail report's page action.
 */
#region
using Galbenia.Windows.Controls;
using CarpaClient.GiveBill;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;

using System;
using Carpa.Collections;


#endregion

namespace CarpaClient.GiveBill
{
    public class BTypeGiveMeLineAction : ReportBasePager<BTypeGiveMeLineForm, CarpaServer.GiveBill.Proxy.BTypeGiveMeLineServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // btnShowZero starts hidden, and after either zero handler runs exactly one of
            // btnShowZero and btnHiddenZero is visible.
            Form.btnShowZero.IsVisible = false;
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // costprice and costtotal get the same replacement text, decided by
            // LIMIT_CHECKCOSTPRICE, so both are masked or neither is.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion
        #region ExportLimit
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }
        #endregion
        #region PrintLimit
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
        #endregion
        #region 显示零数量
        public void doHiddenZeroQty(object sender, System.EventArgs e)
        {
            // Starting from the pager's current query parameters keeps dates and other filters;
            // only showZero is overwritten, here with "1".
            Carpa.Collections.IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["showZero"] = "1";
            Form.btnHiddenZero.IsVisible = false;
            Form.btnShowZero.IsVisible = true;
            Form.grid.Pager.Refresh(param);
        }
        #endregion
        #region 隐藏零数量
        public void doShowZeroQty(object sender, System.EventArgs e)
        {
            Carpa.Collections.IHashObject param = Form.grid.Pager.QueryParams.Clone();
            // Mirror of doHiddenZeroQty: showZero becomes "0" and the button visibility is
            // reversed.
            param["showZero"] = "0";
            Form.btnHiddenZero.IsVisible = true;
            Form.btnShowZero.IsVisible = false;
            Form.grid.Pager.Refresh(param);
        }
        #endregion
        #region 明细
        public void doShowDetail(object sender, EventArgs e)
        {
            // DetailTwoTraveler receives the column names "dealbtypeid" and "typeid" along with a
            // newly created BTypeGiveMeDetailAction, which it shows for the grid's selected row.
            new DetailTwoTraveler("dealbtypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BTypeGiveMeDetailAction)));
        }
        #endregion

        #region doRowMouseEnter
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion

        public BTypeGiveMeLineAction(BTypeGiveMeLineForm form)
            : base(form)
        {
        }

        public BTypeGiveMeLineAction()
        {
        }
        protected override BTypeGiveMeLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BTypeGiveMeLineForm>("GiveBill/BTypeGiveMeLine.gaml");
        }
    }
}
