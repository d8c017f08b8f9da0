/*
 * Shows the buy-over discount that applies to a bill and returns the chosen result through
 * IPromoReturn as SelectedRowData. doOk, reached directly or through Enter on a row, reads the
 * form data, adds a promotion message built from the form's name and discount text, requires a
 * non-empty "discount" value, merges the page parameters in and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.PromoForBill;
using CarpaClient.PromoForBill;

namespace SelneFen.PromoForBill{

    using CarpaClient.Plug;

	public class BuyOverDiscountShowAction : PageAction<BuyOverDiscountShowForm,CarpaServer.PromoForBill.Proxy.BuyOverDiscountShowServiceProxy>,IPromoReturn<IHashObject>
    {
        public BuyOverDiscountShowAction(BuyOverDiscountShowForm form):base(form){
        }

        public BuyOverDiscountShowAction()
        {
        }
        
        protected override BuyOverDiscountShowForm CreateForm()
        {
            return GamlReader.LoadForm<BuyOverDiscountShowForm>("PromoForBill/BuyOverDiscountShow.gaml") ;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Starts as an empty HashObject, so readers get an empty result rather than null when the
        /// form is never confirmed.
        /// </summary>
        IHashObject selectedRowData = new HashObject();
        public IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        public void doOk(object sender, EventArgs e)
        {
            // An empty grid leaves the form open without changing the result.
            if (Form.grid.SaveData().Count < 1) return;
            selectedRowData = Form.SaveData();
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，折扣{1}", Form.FullName.Text, Form.Dis.Text);
            // A null or empty "discount" means no rule matched, and the operation is refused.
            UIUtils.CheckError(selectedRowData.GetValue<string>("discount") == null || selectedRowData.GetValue<string>("discount") == "", "没有满足条件的数据不能进行此操作！");
            PageParams.CopyTo(selectedRowData);
            Form.DoOk();
        }


        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // doOk ignores its arguments, so passing nulls is enough to reuse it.
            doOk(null, null);
        }
    }
}
