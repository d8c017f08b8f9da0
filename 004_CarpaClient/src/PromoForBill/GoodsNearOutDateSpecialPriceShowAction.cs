/*
 * Loads a GAML form and, when the user confirms with the OK action or Enter on a grid row, gathers
 * the form's data into a hash, adds a promotion message and the page parameters, then closes the
 * form. SelectedRowData exposes that hash.
 */
using System;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.PromoForBill.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows;
using System.ComponentModel;

namespace CarpaClient.PromoForBill 
{  
	public class GoodsNearOutDateSpecialPriceShowAction : PageAction<GoodsNearOutDateSpecialPriceShowForm, GoodsNearOutDateSpecialPriceShowServiceProxy>,IPromoReturn<IHashObject>
	{
        #region Data contianing the selected row data
        private IHashObject selectedRowData = new HashObject();
        public IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        #endregion

        public GoodsNearOutDateSpecialPriceShowAction(GoodsNearOutDateSpecialPriceShowForm form) : base(form) { }

        public GoodsNearOutDateSpecialPriceShowAction() : base() { }

        #region Create Page
        protected override GoodsNearOutDateSpecialPriceShowForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsNearOutDateSpecialPriceShowForm>("PromoForBill/GoodsNearOutDateSpecialPriceShow.gaml");
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Action -- OK
        public void doOk(Object sender, EventArgs e)
        {
            // If the grid saves no rows, nothing happens and SelectedRowData keeps its previous
            // value, which starts as an empty hash.
            if (Form.grid.SaveData().Count < 1) return;
            selectedRowData = Form.SaveData();
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，部分商品特价", Form.FullName.Text);
            // The page parameters are copied into the same hash, so the caller receives them
            // alongside the form data.
            PageParams.CopyTo(selectedRowData);
            Form.DoOk();
        }

        public void doRowEnterPress(Object sender, CancelEventArgs e)
        {
            // Enter on a row takes the same path as OK. doOk ignores its arguments, so null is
            // passed.
            doOk(null, null);
        }

        #endregion

    }
}
