/*
 * Generates bills in bulk on the server for the voucher type chosen in sVtype, and can delete all
 * drafts. OnVchTypeChange enables and relabels the option fields and switches the hint labels. Two
 * groups of voucher types are handled differently: one group uses account rows and amount limits,
 * the other uses product rows and quantity limits. CreatBills validates the form, sends a copy of
 * the data, and turns the integer result into a message. CleanData asks for confirmation before it
 * calls the server.
 */
using System;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Selector;
using CarpaClient.Base;
using Carpa.Net;

namespace CarpaClient.BillCenter
{
    public class BatchCreatBillsAction : PageAction<BatchCreatBillsForm, BatchCreatBillsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The selector offers only these vchtype values, and the group check in
            // OnVchTypeChange splits them into two sets.
            string strBTypes = "and vchtype IN (34,6,11,45,12,4,66,116,115,128,129,218,212,222,234)";	
            SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, strBTypes);	
        }	
        	
        	
        internal void OnVchTypeChange	(object sender, EventArgs e)    				
        {
            // Commas are added around the value so that the Contains check matches whole ids only.
            // For example, 4 becomes ",4,", which is found, while 12 becomes ",12,", which does
            // not occur inside ",128,". An empty value gives ",,", which disables every option.
            string selectData = "," + Convert.ToString(this.Form.sVtype.Value) + ",";
            if (selectData == ",,")
            {
                this.Form.BillCount.IsEnabled =false;
                this.Form.BakDlyCount.IsEnabled = false;
                this.Form.SetMaxQty.IsEnabled = false;
                this.Form.SetAllSizeNum.IsEnabled = false;
                this.Form.SetPrice.IsEnabled = false;
            }
            else 
            {
                this.Form.BillCount.IsEnabled =true;
                this.Form.BakDlyCount.IsEnabled = true;
                this.Form.SetMaxQty.IsEnabled = true;

                if (",4,66,116,115,128,129,".Contains(selectData))
                {
                    // For this group, the size option is reset to index 0, the price is set to
                    // "0", and both are locked, because the counts and limits here are read as
                    // account rows and a maximum amount.
                    this.Form.SetAllSizeNum.SelectedIndex = 0;
                    this.Form.SetAllSizeNum.IsEnabled = false;
                    this.Form.SetPrice.Text = "0";
                    this.Form.SetPrice.IsEnabled = false;
                    this.Form.BakDlyCount.Label = "科目行数";
                    this.Form.SetMaxQty.Label = "最大金额";

                    this.Form._hint3.IsVisible = false;
                    this.Form._hint4.IsVisible = false;
                    this.Form._hint5.IsVisible = true;
                    this.Form._hint6.IsVisible = true;
                    this.Form._hint7.IsVisible = false;
                    this.Form._hint8.IsVisible = false;				
                }
                else
                {
                    this.Form.SetAllSizeNum.IsEnabled = true;
                    this.Form.SetPrice.IsEnabled = true;
                    this.Form.BakDlyCount.Label = "商品行数";
                    this.Form.SetMaxQty.Label = "最大数量";

                    this.Form._hint3.IsVisible = true;
                    this.Form._hint4.IsVisible = true;
                    this.Form._hint5.IsVisible = false;
                    this.Form._hint6.IsVisible = false;
                    this.Form._hint7.IsVisible = true;
                    this.Form._hint8.IsVisible = true;	
                }
            }
        }	

        internal void CreatBills(object sender, EventArgs e)    
        {
             
            // 60 * 60 * 24 = 86400. The timeout is raised before the call because a batch
            // generation request can take a long time.
            this.Service.Timeout = 60 * 60 * 24;
            // SaveData returns null when the form data is not valid, so it is checked before Clone.
            IHashObject data = this.Form.SaveData();
            if (data == null) return;
            // The clone is sent instead of the form's own object, so the request works on a copy
            // of the data.
            data = data.Clone();
            
            if (data == null) return;
            // A voucher type must have both a value and display text. If either one is missing,
            // the selector takes focus and no request is sent.
            if (this.Form.sVtype.Value == null || this.Form.sVtype.Text == "")
            {
                MessageBox.Show("请选择单据类型！");
                this.Form.sVtype.Focus();
                return;
            }
            else
            {
                this.Service.BatchCreatBills(data, delegate(int returnvalue) 
                { 
                    // Negative codes each point to a setup step that must be completed first, or
                    // to the trial limit. 0 means success, and any other value ends silently
                    // through the default case.
                    switch (returnvalue)
                    {
                        case -1:
                            MessageBox.Show("输入的单据类型参数不在指定的范围内,请重新指定单据类型！");
                            break;
                        case -2:
                            MessageBox.Show("请先完善内部机构信息！");
                            break;
                        case -3:
                            MessageBox.Show("请先完善加盟机构信息！");
                            break;
                        case -4:
                            MessageBox.Show("请先完善内部机构的仓库信息！");
                            break;
                        case -5:
                            MessageBox.Show("请先完善加盟机构的仓库信息！");
                            break;
                        case -6:
                            MessageBox.Show("请先完善内部机构的供应商信息！");
                            break;
                        case -7:
                            MessageBox.Show("请先完善内部机构的一般客户信息！");
                            break;
                        case -8:
                            MessageBox.Show("请先完善加盟机构的客户信息！");
                            break;
                        case -9:
                            MessageBox.Show("请先完善内部机构的职员信息！");
                            break;
                        case -10:
                            MessageBox.Show("请先完善加盟机构的职员信息！");
                            break;
                        case -11:
                            MessageBox.Show("已经限制试用版只能录入100张单据，执行过程被中断！");
                            break;
                        case 0:
                            MessageBox.Show("批量生成单据成功！");
                            break;
                        default:
                            break;
                    }


                            
                });                
            }
        }	

        internal void CleanData(object sender, EventArgs e)    
        {
            MessageBox.Confirm("您确定要清除账套里的所有草稿吗？", delegate(bool value)
            {
                if (value)
                {
                    this.Service.CleanData(delegate(int result)
                    {
                        // A negative result returns without any message; any other result reports
                        // that the drafts were cleared.
                        if (result < 0)
                        {
                            return;
                        }
                        MessageBox.Show("已成功清除所有草稿！");
                    });
                }
            });
        }
        public BatchCreatBillsAction(BatchCreatBillsForm form) : base(form) {}
        public BatchCreatBillsAction() { }
        protected override BatchCreatBillsForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BatchCreatBillsForm>("BillCenter/BatchCreatBills.gaml");	
        }
    }
}
