/*
 * Lets the user pick price-protection notices from a grid and hands them back to the caller.
 * doConfirm checks the selection, fills each selected row with the bill date, user code, sales
 * quantity and old total from the service, stores the rows in Resultdata and closes the form with
 * DoOk. doView fills one row the same way and opens a detail page for it.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.PriceProtect.Proxy;
using CommonAttribute;
using CarpaClient.PriceProtect;

namespace SelneFen.PriceProtect
{
    [ExtendMap]
    public class SelectPriceProtectAction : PageAction<SelectPriceProtectForm, SelectPriceProtectServiceProxy>
    {
        /// <summary>
        /// Holds the rows handed back by doConfirm; it stays null until a confirm gets past all its
        /// checks.
        /// </summary>
        private IList resultdata;

        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            if (list.Count == 0)
            {
                MessageBox.Show("请选择价保通知！");
                return;
            }
            UIUtils.CheckError(list.Count > 30, "最多选择30行！");
            // An empty BtypeId is seeded from the first selected row, so every other row must
            // share that settlement unit; a value already present is kept and each row is compared
            // against it instead.
            if (string.IsNullOrEmpty(Form.BtypeId.Value.ToString())) Form.BtypeId.Value = ((IHashObject)list[0])["btypeid"];
            foreach (IHashObject hash in list)
            {
                if (Form.BtypeId.Value.ToString() != hash["btypeid"].ToString())
                {
                    // With rows A, A, B and an empty BtypeId, the field is seeded with A, row B
                    // fails, and the field is cleared before the error; a single mismatching row
                    // leaves the field unchanged.
                    if (list.Count > 1) Form.BtypeId.Value = string.Empty;
                    UIUtils.CheckError(true,"正在调入的价保通知与已经调入的价保通知结算单位不一致或正在调入的多张价保通知结算单位不一致，不允许调入！");
                }                   
                hash["billdate"] = Form.billdate.Value;
                hash["pusercode"] = hash["usercode"];
                hash["saleqty"] = Service.GetSaleQty(hash["billdate"].ToString(),
                    hash["billtype"].ToString(), hash["priceid"].ToString(), hash.GetValue("stypeid", ""));
                //连续价保第二次以上用本次计算量替代已结量
                hash["oldtotal"] = Service.GetOldTotal(hash["btypeid"].ToString(), hash["ptypeid"].ToString(),
                                                       hash.GetValue("stypeid", ""));
            }
            // The caller reads the enriched rows through Resultdata after DoOk closes the form.
            Resultdata = list;
            Form.DoOk();            
        }
        private void djz(object sender1, System.ComponentModel.CancelEventArgs e1)
        {
            Form.DoOk();
        }
        public void doView(object sender, EventArgs e)
        {   
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            data["billdate"] = Form.billdate.Value;
            data["pusercode"] = data["usercode"];
            
            // The selected row's fields, including the two just set, are copied into the detail
            // page's parameters.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectPriceProtectorAction));
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns; when it fires, it also closes
            // this form with DoOk.
            action.Form.Ok+=new EventHandler<System.ComponentModel.CancelEventArgs>((sender1,e1)=>Form.DoOk());
        }

        public IList Resultdata
        {
            get { return resultdata; }
            set { resultdata = value; }
        }

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {

        }

        public SelectPriceProtectAction(SelectPriceProtectForm form) : base(form) { }

        public SelectPriceProtectAction() { }

        protected override SelectPriceProtectForm CreateForm()
        {
            return GamlReader.LoadForm<SelectPriceProtectForm>("PriceProtect/SelectPriceProtect.gaml");
        }
    }
}
