/*
 * Lists the units of one product in a grid, pads the bound rows up to three, and fills each row's
 * barcode by a lookup on product id and unit code. Initialize appends the product full name from
 * "pfullname" to the title, passed through AppUtilsClient.CopyStr with 0 and 23. Double-clicking a
 * row closes the form and raises its OK.
 */
using CarpaClient.Vch;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Other.Proxy;
using CarpaClient;

namespace CarpaClient.Other
{
    public class BillPtypeUnitAction : PageAction<BillPtypeUnitForm, BillPtypeUnitServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Title += AppUtilsClient.CopyStr(PageParams.GetValue<string>("pfullname", string.Empty), 0, 23);
        }

        internal void doGirdDoubleClick(object sender, EventArgs e)
        {
            this.Form.Close();
            this.Form.DoOk();
        }

        /// <summary>
        /// 不足3条记录，补足；多维条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // The data source is padded in place: with 2 rows one blank row is added, giving 3;
            // with 1 row two are added; with 0 or more than 3 rows nothing is added.
            System.Collections.IList list = this.Form.Grid.DataSource;
            if (list.Count == 3) { return; }

            // This check runs before the one-row check, so a two-row list reaches 3 and the next
            // branch no longer matches.
            if (list.Count == 2)
            {
                IHashObject d0 = new HashObject();
                d0["unit1"] = null;
                d0["urate"] = null;
                d0["preprice4"] = null;
                list.Add(d0);
            }

            if (list.Count == 1)
            {
                IHashObject d1 = new HashObject();
                d1["unit1"] = null;
                d1["urate"] = null;
                d1["preprice4"] = null;
                list.Add(d1);
                // The same d1 object is added twice, so the two padding rows refer to one shared
                // object.
                list.Add(d1);
            }

            // Every row, padding included, gets a "barcode" value, so the grid never shows a stale
            // one.
            foreach (IHashObject d in list)
            {
                // Padding rows have no "ucode", so they get an empty barcode and skip the lookup;
                // real rows pass "ucode" as an int, with 0 when it cannot be converted.
                if (d.GetValue<string>("ucode") == null)
                {
                    d["barcode"] = string.Empty;
                    continue;
                }
                string scode = ClientBillUtils.GetUnitBaseInfo("barcode", FormatData.ObjToString(d["ptypeid"]), FormatData.ObjToInt32(d["ucode"], 0));
                d["barcode"] = scode;
            }
        }

        public BillPtypeUnitAction(BillPtypeUnitForm form)
            : base(form)
        {
        }
        public BillPtypeUnitAction()
        { }

        protected override BillPtypeUnitForm CreateForm()
        {
            return GamlReader.LoadForm<BillPtypeUnitForm>("Other/BillPtypeUnit.gaml");
        }
    }
}
