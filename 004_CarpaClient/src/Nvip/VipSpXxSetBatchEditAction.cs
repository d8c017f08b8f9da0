/*
 * Sets VIP price rules for a batch of products and sends them to the server in one call. Each of
 * nine rows pairs an operator (l), an operand (y) and, where the control exists, a source price
 * (d); rows 5–9 get their source choices from GetPrePrice. doConfirm validates the rows, collects
 * the chosen ones into four parallel comma-separated strings (row numbers, operators, operands,
 * source prices) and saves them with the product filter and the points rule jf. When no row is
 * chosen and jf is "-1", the form is cancelled without a save. doChangeValue stops a blank operand
 * from reaching those string comparisons.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    public class VipSpXxSetBatchEditAction : PageAction<VipSpXxSetBatchEditForm, VipSpXxSetBatchEditServiceProxy>
    {
         
        /// <summary>
        /// Builds dropdowns d5–d9 with flags 1–5, so d5 defaults to VipPrice1 and d9 to VipPrice5.
        /// Each call to GetPrePrice fetches the price titles from the service again.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.d5.ListItems=GetPrePrice(1);
            Form.d6.ListItems=GetPrePrice(2);
            Form.d7.ListItems=GetPrePrice(3);
            Form.d8.ListItems=GetPrePrice(4);
            Form.d9.ListItems=GetPrePrice(5);
            
        }

        

        #region public
        public void doConfirm(object sender, EventArgs e)
        { 
            // A points rule must be selected before anything else is checked.
            UIUtils.CheckError(Form.jf.SelectedIndex == -1,"请选择积分规则");

            // Operator value "4" with a zero operand is reported as a division by zero, checked
            // for every row 1–9.
            if (Form.l1.Value.ToString() == "4" && Form.y1.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l2.Value.ToString() == "4" && Form.y2.Value.ToString() == "0")
            {
                UIUtils.CheckError(true,"不能被零除！");
            }
            if (Form.l3.Value.ToString() == "4" && Form.y3.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l4.Value.ToString() == "4" && Form.y4.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l5.Value.ToString() == "4" && Form.y5.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l6.Value.ToString() == "4" && Form.y6.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l7.Value.ToString() == "4" && Form.y7.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l8.Value.ToString() == "4" && Form.y8.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
            if (Form.l9.Value.ToString() == "4" && Form.y9.Value.ToString() == "0")
            {
                UIUtils.CheckError(true, "不能被零除！");
            }
                
                // Every appended entry starts with a comma; the leading one is stripped below. For
                // example, choosing rows 2 and 6 builds ",2,6" and sends "2,6".
                string smuber="",soper="",spriceValue="",soldprice="";
                for (int i = 1; i <= 9; ++i)
                {
                    // Rows 1–4 are included only when their operand is non-zero.
                    if (i < 5 && Form.GetControl<NumberEdit>("y" + i).Value.ToString() != "0")
                    {
                        smuber = smuber + "," + i.ToString();
                        soper = soper + "," + Form.GetControl<DropDownEdit>("l" + i).Value.ToString();
                        spriceValue = spriceValue + "," + Form.GetControl<NumberEdit>("y" + i).Value.ToString();
                        // soldprice gets an entry only for rows whose d control exists.
                        if (Form.FindControl<DropDownEdit>("d" + i) != null) soldprice = soldprice + "," + Form.GetControl<DropDownEdit>("d" + i).Value.ToString();

                    }
                    // For rows 5–9 the two conditions below exclude each other, so each row is
                    // appended at most once.
                    if(i>4)
                    {
                        // A zero operand still counts when the source price is not a VipPrice
                        // entry, which sends the chosen price unchanged.
                        if (Form.GetControl<NumberEdit>("y" + i).Value.ToString() == "0" && !Form.GetControl<DropDownEdit>("d" + i).Value.ToString().Contains("VipPrice"))
                        {
                            smuber = smuber + "," + i.ToString();
                            soper = soper + "," + Form.GetControl<DropDownEdit>("l" + i).Value.ToString();
                            spriceValue = spriceValue + "," + Form.GetControl<NumberEdit>("y" + i).Value.ToString();
                            if (Form.FindControl<DropDownEdit>("d" + i) != null) soldprice = soldprice + "," + Form.GetControl<DropDownEdit>("d" + i).Value.ToString();

                        }
                        // Any non-zero operand includes the row, whatever the source price is.
                        if (Form.GetControl<NumberEdit>("y" + i).Value.ToString() != "0")
                        {
                                smuber = smuber + "," + i.ToString();
                                soper = soper + "," + Form.GetControl<DropDownEdit>("l" + i).Value.ToString();
                                spriceValue = spriceValue + "," + Form.GetControl<NumberEdit>("y" + i).Value.ToString();
                                if (Form.FindControl<DropDownEdit>("d" + i) != null) soldprice = soldprice + "," + Form.GetControl<DropDownEdit>("d" + i).Value.ToString();

                        }
                    }
                }
                // Save when at least one row was collected or a points rule other than "-1" is
                // set; otherwise the form is cancelled.
                if (smuber != "" || Form.jf.Value.ToString() != "-1")
                {
                        if (smuber != "")
                        {
                            // smuber is checked only for being non-empty. The other lists strip
                            // their leading comma only when longer than one character.
                            if (smuber.Substring(0, 1) == ",")
                            {
                                smuber = smuber.Substring(1);
                            }
                        }
                        if (soper.Length > 1)
                        {
                            if (soper.Substring(0, 1) == ",")
                            {
                                soper = soper.Substring(1);
                            }
                        }
                        if (soldprice.Length > 1)
                        {
                            if (soldprice.Substring(0, 1) == ",")
                            {
                                soldprice = soldprice.Substring(1);
                            }
                        }
                        if (spriceValue.Length > 1)
                        {
                            if (spriceValue.Substring(0, 1) == ",")
                            {
                                spriceValue = spriceValue.Substring(1);
                            }

                        }
                 
                
                IHashObject data = Form.SaveData();
                // The product value "00000" is sent as an empty ptypeid; any other value is sent
                // as is.
                if (Form.ptypeid.Value.ToString() == "00000")
                {
                    data["ptypeid"] = "";
                }
                else
                {
                    data["ptypeid"] = Form.ptypeid.Value.ToString();
                }
                
                data["usercode"] = Form.usercode.Value.ToString();
                data["fullname"] = Form.fullname.Value.ToString();
                data["sValue"] = smuber;
                data["sOpear"] = soper;
                data["sOpValue"] = spriceValue;
                data["sOldValue"] = soldprice;
                // A missing jf, or the value "99999" from SaveData, is replaced by the dropdown's
                // current value.
                if (data["jf"] == null || data["jf"].ToString()=="99999") data["jf"] = Form.jf.Value.ToString();
                Service.ShowWaiting(Form, "请稍候...");
                // Codes 0–4 match the five messages by position, so 0 is success and 3 is the
                // negative-price rejection.
                string codes = "0,1,2,3,4";
                string names = "修改商品会员信息成功,非法操作,修改商品会员信息失败,商品价格不能为负，请重新设定,商品预设折扣超出范围，请重新设定";
                Service.SaveBathPriceData(data, delegate(int r)
                {
                    new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, Form, true, false);
                    
                });

                }
                else
                {
                    Form.DoCancel();
                }  

                
        }

        /// <summary>
        /// Only operands y1–y5 are checked. Each null operand is set to "0" before the error is
        /// reported, so later Value.ToString() comparisons against "0" do not meet a null.
        /// </summary>
        public void doChangeValue(object sender, EventArgs e)
        {
            if (Form.y1.Value == null)
            {
                Form.y1.Value = "0";
                UIUtils.CheckError(true, "请输入正确的数据格式！");
            }
            if (Form.y2.Value == null)
            {
                Form.y2.Value = "0";
                UIUtils.CheckError(true, "请输入正确的数据格式！");
            }
            if (Form.y3.Value == null)
            {
                Form.y3.Value = "0";
                UIUtils.CheckError(true, "请输入正确的数据格式！");
            }
            if (Form.y4.Value == null)
            {
                Form.y4.Value = "0";
                UIUtils.CheckError(true, "请输入正确的数据格式！");
            }
            if (Form.y5.Value == null)
            {
                Form.y5.Value = "0";
                UIUtils.CheckError(true, "请输入正确的数据格式！");
            }
        }
        #endregion

        #region private method

        /// <summary>
        /// Returns the dropdown items as "key=label" pairs joined by commas, for example
        /// "VipPrice2=(原)会员价格2,RetailPrice=(原)…" when flag is 2 and only the retail price is
        /// allowed.
        /// </summary>
        private string GetPrePrice(int flag)
        {

            List<string> list = new List<string>();
            IHashObject data = Service.getPriceTitleList();
            // The VipPrice{flag} entry always comes first and is the default choice; doConfirm
            // checks for this key with Contains("VipPrice").
            list.Add(String.Format("VipPrice{0}=(原)会员价格{0}", flag)); 
            // Each preset price appears only when its Limit flag allows it, labelled with the
            // title from the service, or with nothing after "(原)" when the title is missing.
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                list.Add("presaleprice1=(原)" + data.GetValue<string>("presaleprice1", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                list.Add("presaleprice2=(原)" + data.GetValue<string>("presaleprice2", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                list.Add("presaleprice3=(原)" + data.GetValue<string>("presaleprice3", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                list.Add("presaleprice4=(原)" + data.GetValue<string>("presaleprice4", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                list.Add("presaleprice5=(原)" + data.GetValue<string>("presaleprice5", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                list.Add("presaleprice6=(原)" + data.GetValue<string>("presaleprice6", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                list.Add("presaleprice7=(原)" + data.GetValue<string>("presaleprice7", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                list.Add("presaleprice8=(原)" + data.GetValue<string>("presaleprice8", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                list.Add("presaleprice9=(原)" + data.GetValue<string>("presaleprice9", ""));
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                list.Add("presaleprice10=(原)" + data.GetValue<string>("presaleprice10", ""));
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                list.Add("RetailPrice=(原)" + data.GetValue<string>("retailprice", ""));
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                list.Add("TopSalePrice=(原)" + data.GetValue<string>("topsaleprice", ""));
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                list.Add("LowSalePrice=(原)" + data.GetValue<string>("lowsaleprice", ""));
            } 

            // With every Limit flag off, the result is just the single VipPrice entry.
            return String.Join(",", list.ToArray());
        
        }
        #endregion
 
        #region constructor
        public VipSpXxSetBatchEditAction(VipSpXxSetBatchEditForm form): base(form) { }

        public VipSpXxSetBatchEditAction() { }
        #endregion

        #region override
        protected override VipSpXxSetBatchEditForm CreateForm()
        {
            return GamlReader.LoadForm<VipSpXxSetBatchEditForm>("Nvip/VipSpXxSetBatchEdit.gaml");
        }
        #endregion

    }
}
