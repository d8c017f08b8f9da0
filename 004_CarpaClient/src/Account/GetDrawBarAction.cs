/*
 * Backs a monthly figures page and its chart button. ShowGraph hands the grid's current rows to
 * one of two modal chart pages, chosen by the cPublib page parameter. doBeforeDataBind rewrites
 * rows before they are bound. When the server context supplies a non-empty ReplaceText, every
 * month column of the row whose xm is the purchase-amount label is overwritten with that text, and
 * the bt_TXBJ button is disabled.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using CarpaClient.SaleSystem;


namespace CarpaClient.Account {
    public class GetDrawBarAction : PageAction<GetDrawBarForm, GetDrawBarServiceProxy> {
                
        //********************server************************************
        public override void Initialize() {
            base.Initialize();
        }
           
        //********************client***********************************

        internal void ShowGraph(object sender, EventArgs e) {

            var griddata = Form.grid.DataSource;
            String Publib = PageParams["cPublib"].ToString();

            // Only the exact value "A" selects UMonthCharAAction, and any other value, including
            // an empty string, falls to UMonthCharAction. Both pages receive the same griddata
            // object under the griddata key.
            if (Publib == "A")
            {
                PageAction action = new UMonthCharAAction();
                action.PageParams["griddata"] = griddata;
                action.ExecuteModal();
            }
            else
            {
                PageAction action = new CarpaClient.SaleSystem.UMonthCharAction();
                action.PageParams["griddata"] = griddata;
                action.ExecuteModal();

            }


           
        }

        internal void doBeforeDataBind(object sender, System.EventArgs e) {
             
            var griddata = Form.grid.DataSource;
            if (griddata == null) return;
            var strReplace = ServerContext["ReplaceText"].ToString();
            foreach (IHashObject o in griddata)
            {
                if (o["xm"].ToString() == "采购金额" && strReplace != "")
                {
                    // The loop writes sale01 to sale09 using the zero-padded prefix. sale10 to
                    // sale12 are set separately, because "sale0" + 10 would give sale010.
                    for (int i = 1; i < 10; i++)
                    {
                        o["sale0" + i.ToString()] = strReplace;

                    }
                    o["sale10"] = strReplace; o["sale11"] = strReplace; o["sale12"] = strReplace;
                   Form.bt_TXBJ.IsEnabled = false;
                }
            }

        }

        public GetDrawBarAction(GetDrawBarForm form) : base(form) { }

        public GetDrawBarAction() { }
        
       
        protected override GetDrawBarForm CreateForm() {
            return GamlReader.LoadForm<GetDrawBarForm>("Account/GetDrawBar.gaml");
        }
    }
}
