/*
 * Saves a discount edit form. doOk takes the form data, overwrites a few fields with fixed values,
 * and replaces missing price and discount values with 0. It then hands the record to the service,
 * and on success it shows a confirmation before closing the form.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaServer.PriceSet.Proxy;
namespace CarpaClient.PriceSet
{
    #region TrankDiscountEditAction
    public class TrankDiscountEditAction : PageAction<TrankDiscountEditForm, TrankDiscountEditServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();

        }

        #endregion

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject formData = Form.SaveData();
            // mode, isprint and sendprice always get these fixed values, whatever the form holds.
            formData["mode"] = "W";
            formData["isprint"] = 1;
            formData["sendprice"] = 0;
            // senddate is copied from the form's endDate field, as a string.
            formData["senddate"] = formData.GetValue<string>("endDate");
            // GetValue with a default of 0 turns a missing or empty price or discount into decimal
            // 0, so all four fields reach the service as numbers.
            formData["saleprice"] = formData.GetValue<decimal>("saleprice", 0);
            formData["costprice"] = formData.GetValue<decimal>("costprice", 0);
            formData["buydiscount"] = formData.GetValue<decimal>("buydiscount", 0);
            formData["salediscount"] = formData.GetValue<decimal>("salediscount", 0);
            // The confirmation and DoOk run only when the service reports success; otherwise the
            // form stays open.
            Service.Save(formData, delegate(bool success)
            {
                if (success)
                    MessageBox.Show("保存成功", delegate() { Form.DoOk(); });
                else
                    MessageBox.Show("保存失败！");
            });
        }

        public TrankDiscountEditAction(TrankDiscountEditForm form) :
            base(form)
        {
        }
        public TrankDiscountEditAction() : base()
        {
        }

        protected override TrankDiscountEditForm CreateForm()
        {
            return GamlReader.LoadForm<TrankDiscountEditForm>("PriceSet/TrankDiscountEdit.gaml");
        }
    }

    #endregion
}
