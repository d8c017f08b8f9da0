/*
 * Drives a paged buy report grid. On start it masks three money columns unless the cost-price
 * permission is held. Export and printing are gated on buy-report permissions, and unit conversion
 * is configured on the qty column. The handlers open a detail page keyed by parid and ptypeid and
 * show row tips. They also reload the grid from a code and name range filter, or from the form's
 * saved data plus the selected unit.
 */
using System;

using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Utils;
using CarpaClient.Common;

using CarpaServer.Buy.Proxy;
using CarpaClient.SysUtils;

using HashObject = Carpa.Collections.HashObject;

namespace CarpaClient.Buy
{
    public class BuyQueryLineBaseAction : ReportBasePager<BuyQueryLineBaseForm, BuyQueryLineBaseServiceProxy>
    {
        #region Initialize

        public override void Initialize()
        {
            base.Initialize();

            // Without the cost-price permission, each of these three columns gets a ReplaceText of
            // four asterisks; with it, the ReplaceText is an empty string.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion Initialize

        #region  Export & Print

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUY_REPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUY_REPORT_PRINT;
        }
        #endregion  Export & Print

        #region UOM

        /// <summary>
        /// These values are read by the base pager's unit handling: the unit drop-down name, the
        /// default buy unit rate, the grid, qty as the column to convert, and ptypeid as the type
        /// column.
        /// </summary>
        public override void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.buyunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }

        #endregion UOM

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("parid", "ptypeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(BuyQueryDetailBaseAction)), Form.Action);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            // The callback receives the chosen code and name and turns each into a pattern
            // prefixed with %, so usercode "A01" becomes "%A01" and an empty value becomes "%"
            // alone. The grid pager then reloads with both entries.
            CommonHelper.GetBasePtypeFilterRange("ptype", delegate(string usercode, string fullname)
            {
                IHashObject filter = new HashObject();
                if (usercode != "")
                {
                    filter["usercode"] = "%" + usercode;
                }
                else
                {
                    filter["usercode"] = "%";
                }
                if (fullname != "")
                {
                    filter["fullname"] = "%" + fullname;
                }
                else
                {
                    filter["fullname"] = "%";
                }
                Form.grid.Pager.Refresh(filter);
            });
        }

        public void doOrder(object sender, EventArgs e)
        {

        }

        public void onChangeSelected(object sender, EventArgs e)
        {
            // Starts from everything the form holds so the current query criteria stay in force,
            // then adds the unit selection as unitvalue for the reload.
            IHashObject paramsdata = Form.SaveData();
            paramsdata["unitvalue"] = Form.unit.Value;
            Form.grid.Pager.Refresh(paramsdata);
        }

        public BuyQueryLineBaseAction(BuyQueryLineBaseForm form)
            : base(form)
        {
        }

        public BuyQueryLineBaseAction()
        {
        }

        protected override BuyQueryLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<BuyQueryLineBaseForm>("Buy/BuyQueryLineBase.gaml");
        }
    }
}
