/*
 * Lists how a bill was settled and lets the user drill into settlement details or settle again.
 * The drill-down handlers read the selected grid row, ask the service whether a process exists,
 * and open a modal page fed through PageParams. The re-settle handler reshapes the form's own
 * PageParams, can delete the existing settlement first through an async callback chain, then opens
 * BalanceBillAction with the same object. That page's Ok handler refreshes the grid pager.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using System.Collections;
namespace CarpaClient.Vch
{
    
    
    public class BalanceProcessAction : PageAction<BalanceProcessForm, BalanceProcessServiceProxy>
    {
        

        public override void Initialize()
        {
            base.Initialize();


            //品名
            this.Form.Sfullname.IsVisible = SysData.IfSType;
        }
        
        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        public void doShowPtypeBalance(object sender, System.EventArgs e)
        {
            IHashObject requestParam = this.Form.grid.SelectedRowData;
            if (requestParam == null)
                return;

            IHashObject param = new HashObject();
            param["goodsbillid"] = requestParam["goodsbillid"];
            param["billnumberid"] = this.Form.BillNumberId.Value;
            param["balancetype"] = this.Form.BalanceType.Value;
            param["billtype"] = requestParam.GetValue<string>("jsbilltype", ""); 
            
            // A result of "0" is passed to UIUtils.CheckError with a message that the bill has no
            // per-goods settlement process.
            string result = this.Service.PtypeBalance(param);

            UIUtils.CheckError(result == "0", "该单据没有按商品结算过程！");

            BillType ownerbilltype = (BillType)this.Form.BillType.Value;
            // When the row's bill type or the form's bill type is Charge or ArapCharge, a
            // different detail page is opened. The return after it keeps the ordinary page below
            // from opening as well.
            if (AppUtils.CheckExists(requestParam.GetValue<BillType>("billtype"), BillType.Charge, BillType.ArapCharge) ||
                AppUtils.CheckExists(ownerbilltype, BillType.Charge, BillType.ArapCharge))
            {
               

                PageAction action = ObjectFactory.Create<PageAction>(typeof(BalanceShowDblGoodsProcessAction));
                //关联单据
                action.PageParams["moneybillnumberid"] = requestParam["moneybillid"];
                //结算单据
                action.PageParams["goodsbillnumberid"] = requestParam["goodsbillid"];
                // For Flow or StkIn bills the row's own bill type is passed; otherwise the form's
                // bill type is used.
                action.PageParams["goodsbilltype"] = AppUtils.CheckExists(ownerbilltype, BillType.Flow, BillType.StkIn) ? requestParam["billtype"] : this.Form.BillType.Value;
                action.PageParams["goodsbillcode"] = this.Form.BillCode.Text;
                action.PageParams["goodsbillname"] = requestParam["billname"];
                // An empty or missing row fullname falls back to the form's Efullname text.
                action.PageParams["goodsbillefullname"] = !string.IsNullOrEmpty(requestParam.GetValue<string>("fullname")) ? requestParam["fullname"] : this.Form.Efullname.Text; ;
                action.PageParams["goodsbillcompletetotal"] = requestParam["ncompletetotal"];
                action.ExecuteModal();
                return;
            }
            PageAction pgAction = ObjectFactory.Create<PageAction>(typeof(BalanceShowGoodsProcessAction));
            
            //关联单据
            pgAction.PageParams["moneybillnumberid"] =requestParam["moneybillid"];
            //结算单据
            pgAction.PageParams["goodsbillnumberid"] =requestParam["goodsbillid"];
            pgAction.PageParams["goodsbilltype"] =AppUtils.CheckExists(ownerbilltype, BillType.Flow, BillType.StkIn) ? requestParam["billtype"] : this.Form.BillType.Value;
            pgAction.PageParams["goodsbillcode"] = this.Form.BillCode.Text;
            pgAction.PageParams["goodsbillname"] = requestParam["billname"];
            pgAction.PageParams["goodsbillefullname"] = !string.IsNullOrEmpty(requestParam.GetValue<string>("fullname")) ? requestParam["fullname"] : this.Form.Efullname.Text; ;
            pgAction.PageParams["goodsbillcompletetotal"] = requestParam["ncompletetotal"];
            pgAction.ExecuteModal();
            
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            // Opens the bill for the current grid row in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        public void doReBalance(object sender, System.EventArgs e)
        {
            // This is the form's own PageParams object, so the edits below change it in place and
            // the same object is later handed to BalanceBillAction.
            IHashObject param = this.Form.PageParams;

            // StkIn bills get flag 0; every other bill type gets 1.
            param["flag"] = ((BillType)param["billtype"] == BillType.StkIn ? 0 : 1);
            // Missing amounts count as 0; for example, 120.50 and 5.25 give a total of 125.75,
            // rounded to 2 decimals.
            param["total"] = Galbenia.Common.NumberUtils.Round(param.GetValue<decimal?>("ntotalinmoney").GetValueOrDefault(0) + param.GetValue<decimal?>("npreferencemoney").GetValueOrDefault(0), 2);
            param["dealbtypeid"] =  param["btypeid"] ;
            param["etypeid"] = string.Empty;
            param["efullname"] = string.Empty;
            param["billcode"] =  string.Empty;
            param["rebalance"] = 1;
            param["ifrebalance"] = 1;
            param["process"] = null;
            param["cidfullname"] = this.PageParams.GetValue<string>("cidfullname");
            param["comment"] = string.Empty;
			param["lanvatototalinfo"] = this.PageParams.ContainsKey("lanvatototalinfo") ? this.PageParams["lanvatototalinfo"] : null; 
			param["islanvatobalance"] =  this.PageParams.GetValue<string>("islanvatobalance");
            // These query-only keys are dropped so they are not forwarded to the settlement page.
            param.Remove("billtypelist");
            param.Remove("startdate");
            param.Remove("enddate");
            
            IList dataSource = this.Form.grid.DataSource;
            // With an empty or null grid there is nothing to clear, so "process" stays null and
            // the settlement page opens directly.
            if (dataSource != null && dataSource.Count > 0)
            {
                IHashObjectList list = new HashObjectList();
                foreach (IHashObject bill in dataSource)
                {
                    IHashObject data = new HashObject();
                    // Grid columns are renamed to the keys the settlement expects, for example
                    // goodsbillid becomes billnumberid.
                    data["billnumberid"] = bill["goodsbillid"];
                    data["nowcompletetotal"] = bill["ncompletetotal"];
                    data["billcode"] = bill["billcode"];
                    data["goodstatus3"] = bill["ifgoodsprocess"];
                    data["id"] = bill["goodsbilldetailid"];
                    data["billtype"] = bill["billtype"];
                    list.Add(data);
                }
                param["process"] = list;
                
                MessageBoxConfirm.ConfirmOk("重新结算会将原来的结算过程清除掉，是否确定？", () =>
                                                                                                   {
                                                                                                       // The steps run only inside callbacks: mark for
                                                                                                       // delete, delete, refresh the pager, show a success
                                                                                                       // message, then open the settlement page once that
                                                                                                       // message is closed.
                                                                                                       param["todel"] = "Y";
                                                                                                       this.Service.DeleteBalance(param,
                                                                                                                            () =>
                                                                                                                                    {

                                                                                                                                        this.Form.grid.Pager.Refresh(
                                                                                                                                         () => MessageBox.Show("单据结算清除成功！", () => OpenBalanceBill(param)));
                                                                                                                                    });
                                                                                                   }
                                              );
                
                // Returning here keeps the settlement page from opening before the confirmation
                // and deletion have finished.
                return;
            }
            OpenBalanceBill(param);
        }
        
        private void OpenBalanceBill(IHashObject param)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BalanceBillAction));
            action.PageParams = param;
            action.ExecuteModal(); 
            // Each time the settlement page reports Ok, the grid pager is refreshed.
            action.Form.Ok += (sender2, e2) =>
                                  {
                                      this.Form.grid.Pager.Refresh();
                                  };
        }
        
        
        public BalanceProcessAction(BalanceProcessForm form) : 
                base(form)
        {
        }
        
        public BalanceProcessAction() : 
                base()
        {
        }
        
        protected override BalanceProcessForm CreateForm()
        {
            // Loaded from the GAML layout at this relative path.
            return GamlReader.LoadForm<BalanceProcessForm>("Vch/BalanceProcess.gaml");
        }

        public void onLoading(object sender, System.EventArgs e)
        {
            // For Repair bills the Bfullname label is changed to an insurance-company caption.
            if (this.PageParams.GetValue<BillType>("billtype") == BillType.Repair)
            {
                this.Form.Bfullname.Label = "保险公司：";
            }
        }

        internal void doShowLanvatoBalance(object sender, System.EventArgs e)
        {
            IHashObject requestParam = this.Form.grid.SelectedRowData;
            if (requestParam == null)
                return;
            // Uses "jsbilltype" when the row has that key, even if its value is empty; otherwise
            // it uses "billtype".
            string billtype = requestParam.ContainsKey("jsbilltype") ? requestParam.GetValue<string>("jsbilltype", "") : requestParam.GetValue<string>("billtype", "");

            IHashObject param = new HashObject();
            param["goodsbillid"] = requestParam["goodsbillid"];
            param["moneybillid"] = requestParam["moneybillid"];
            param["billtype"] = billtype;
            string result = this.Service.LanvatoBalance(param);

            // A "0" result is passed to UIUtils.CheckError with a message that no per-brand
            // settlement process exists.
            UIUtils.CheckError(result == "0", "该单据没有按品牌结算过程！");

            PageAction pgAction = ObjectFactory.Create<PageAction>(typeof(BalanceShowLanvatoProcessAction));

            //关联单据
            pgAction.PageParams["moneybillnumberid"] = requestParam["moneybillid"];
            //结算单据
            pgAction.PageParams["goodsbillnumberid"] = requestParam["goodsbillid"];
            pgAction.PageParams["goodsbilltype"] = billtype;
            // Unlike the per-goods drill-down, the bill code comes from the selected row, not from
            // the form.
            pgAction.PageParams["goodsbillcode"] = requestParam["billcode"];
            pgAction.PageParams["goodsbillname"] = requestParam["billname"];
            pgAction.PageParams["goodsbillefullname"] = !string.IsNullOrEmpty(requestParam.GetValue<string>("fullname")) ? requestParam["fullname"] : this.Form.Efullname.Text; ;
            pgAction.PageParams["goodsbillcompletetotal"] = requestParam["ncompletetotal"];
            pgAction.ExecuteModal();
        }
    }
}
