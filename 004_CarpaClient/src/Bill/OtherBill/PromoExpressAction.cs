/*
 * Lets the user choose a price type, an operator and a number for a promotion price expression,
 * and stores the choice as a comma-separated system setting. Initialize fills the price type list
 * from the server context, then restores the saved "id,operator,number" string, falling back to
 * the first entries and 0 when there is no setting or its id is gone. DoOk validates the input,
 * rechecks the price type through the service, keeps the values in the public fields and writes
 * the setting back.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient;
using System.Windows;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaServer.Bill.OtherBill.Proxy;

namespace CarpaClient.Bill.OtherBill
{
    public class PromoExpressAction : PageAction<PromoExpressForm, PromoExpressServiceProxy>
    {
        /// <summary>
        /// These three fields stay at their empty/-1 defaults until DoOk succeeds.
        /// </summary>
        public string baseprice = string.Empty;
        public int oper = -1;
        public decimal price = -1;
        public PromoExpressAction(PromoExpressForm form)
            : base(form)
        { 
        
        }
        public PromoExpressAction() { }
        protected override PromoExpressForm CreateForm()
        {
            return GamlReader.LoadForm<PromoExpressForm>("Bill/OtherBill/PromoExpress.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
           
            string info = SysData.PromoPriceExpress;
            //价目分类
            IList priceType = (IList)ServerContext["pricetype"];
            // Items must be added before SelectedIndex is set below, because the index found
            // refers to this same list order.
            InitPrice(priceType);           
            if (String.IsNullOrEmpty(info))
            {
                Form.PriceType.SelectedIndex = 0;
                Form.Operator.SelectedIndex = 0;
                Form.Num.Text = "0";
            }
            else 
            {
                // A saved value such as "A,2,1.5" selects the type whose prtypeid is "A", operator
                // index 2 and Num "1.5".
                string[] infos = info.Split(new char[] { ',' });
                int flg = 0;
                for (flg=0;flg<priceType.Count;flg++)
                {
                    if ((priceType[flg]  as IHashObject).GetValue<string>("prtypeid")==infos[0])
                        break;
                }
                // The loop leaves flg equal to Count when no id matched.
                if (flg < priceType.Count)
                {
                    Form.PriceType.SelectedIndex = flg;
                    Form.Operator.SelectedIndex = Convert.ToInt32(infos[1]);
                    Form.Num.Text = infos[2];
                    
                }
                else
                {
                    Form.PriceType.SelectedIndex = 0;
                    Form.Operator.SelectedIndex = 0;
                    Form.Num.Text = "0";
                }
            }

            Form.Num.DecimalScale = DitDefInfo.DitPrice;
            Form.Num.DecimalPrecision = 18;
        }

        private void InitPrice(IList list)
        {
            foreach (IHashObject item in list)
            {
                ListItem li = new ListItem();
                li.Text = item.GetValue<string>("prdisname", string.Empty);
                li.Value = item.GetValue<string>("prtypeid",string.Empty);
                Form.PriceType.Items.Add(li);
            }
        }
   
        internal  void DoOk(object sender, EventArgs e)
        {
           // Blank text counts as 0.
           decimal priceResult = Form.Num.Text.Trim()==string.Empty?0:Convert.ToDecimal(Form.Num.Text);
            UIUtils.CheckError(priceResult < 0, "不能录入小于0的数！");
            // Operator index 3 is treated as division, so a zero number is rejected there.
            UIUtils.CheckError(Form.Operator.SelectedIndex == 3 && priceResult == 0, "除数不能为0！");
           //检查价格类型
           IList list= Service.CheckPriceType(Form.PriceType.Value.ToString());
           IHashObject item = list[0] as IHashObject;
           // The type must still exist (cn is 1) and its display name must match the selected
           // text.
           if (item.GetValue<int>("cn", 0) != 1 || item.GetValue<string>("prdisname", string.Empty) != Form.PriceType.Text)
           {
               
               Form.PriceType.Focus();
               UIUtils.CheckError(true, "促销价格不存在或已经被删除,请重新选择！");
            }
           baseprice = Form.PriceType.Value.ToString();
           oper =Form.Operator.SelectedIndex;
           price = FormatData.FormatPrice(priceResult);
           // Same field order that Initialize splits on.
           string strVal = string.Format("{0},{1},{2}", baseprice, oper, price);

            SysData.SetSysData("promopriceexpress", strVal);
        }
       
    }
}
