/*
 * Sets up a query page whose grid reloads through its pager using the customer selector and the
 * product selector as filters. Initialize sets up the customer selector, and doSearch builds the
 * filter and refreshes the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using Carpa.Collections;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.vch;

namespace CarpaClient.SaleSystem
{
    public class UQueryCustExchangelAction : PageAction<UQueryCustExchangelForm, UQueryCustExchangelServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The two option strings differ only in SELECTTYPE, which depends on whether the
            // operator is a Jm operator; both clear PType.
            Form.BCtype.Tag = AppUtils.IsJmOperator ? "ISQUICKQUERY=1|ISADDNEW=1|SELECTTYPE=32|CLEARCONTROL=PType"
                                                : "ISQUICKQUERY=1|ISADDNEW=1|SELECTTYPE=10|CLEARCONTROL=PType";
            
        }
 
        #region 查询
        internal void doSearch(object sender, EventArgs e)
        {
            // Missing selections are sent as empty strings rather than null, and qtycrl is always
            // 0 from this page.
            IHashObject q = new HashObject();
            q["btypeid"] = Form.BCtype.Value ?? "";
            q["ptypeid"] = Form.PType.Value ?? "";
            q["qtycrl"] = 0;
            this.Form.grid.Pager.Refresh(q);            
        }
        #endregion
        
        public UQueryCustExchangelAction(UQueryCustExchangelForm form) : base(form) { }
        public UQueryCustExchangelAction() : base() { }

        protected override UQueryCustExchangelForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryCustExchangelForm>("SaleSystem/UQueryCustExchangel.gaml");
        }
    }
}
