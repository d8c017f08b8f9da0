/*
 * Runs the bill totals query page for the voucher type given in PageParams["vchtype"]. Initialize
 * filters the Branch1 selector and hooks its selection event. It then calls that handler once, so
 * sBtype is configured for the initial branch. ShowData checks the date range, builds the query
 * from the form, refreshes the grid pager, and then changes column captions and the masking text
 * according to vchtype.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Selector;
using CarpaClient.Base;

namespace CarpaClient.BillCenter
{
    public class AllBillTotalListAction : PageAction<AllBillTotalListForm, AllBillTotalListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // For every vchtype except "224", the Branch1 selector gets the extra SQL condition
            // "and SelfHelp = 0".
            if (this.PageParams["vchtype"].ToString() != "224")
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.Branch1, "and SelfHelp = 0 ");
            
            this.Form.Branch1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(Branch1_SelectorSelected);
            ChangeBTypeSelector();
        }

        private void ChangeBTypeSelector()
        {
            Branch1_SelectorSelected(null, null);
        }

        void Branch1_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            string vchtype = this.PageParams["vchtype"].ToString();
            // The sBtype selector tag is rewritten only for vchtype 45, 11, 24 and 12. A branch
            // value starting with neither "00004" nor "00001" leaves the previous tag in place.
            if (vchtype == "45" || vchtype == "11" || vchtype == "24" || vchtype == "12")
            {
                string bval = this.Form.Branch1.Value.ToString();

                if (bval.StartsWith("00004"))
                {
                    this.Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=32||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
                else if (bval.StartsWith("00001"))
                {
                    this.Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=2||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
            }
        }

        internal void ShowData(object sender, EventArgs e)    
        {
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            else if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            else
            {
                IHashObject obj = this.Form.SaveData();
                // Values added here are sent along with the form's own fields. btypeid and
                // ktypeid2 default to "" when the form does not supply them, so the query always
                // includes those keys.
                obj["vchtype"] = this.PageParams["vchtype"].ToString();
                obj["Category"] = 0;
                obj["Season"] = 0;


                if (!obj.ContainsKey("btypeid"))
                    obj["btypeid"] = "";

                

                if (!obj.ContainsKey("ktypeid2"))
                    obj["ktypeid2"] = "";
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh(obj);
                DoPhidChanged();
                // The refresh comes first, followed by the caption and masking updates, which use
                // the same query object.
                DoTotalLimit(obj);
            }
        }
        private void DoTotalLimit(IHashObject QueryPara)
        {
            string vchtype = this.PageParams["vchtype"].ToString();
            // Runs only for vchtype 212, 218 and 224. A non-empty priceid clears the replacement
            // text on the three total columns; otherwise they take the ReplaceText value from
            // ServerContext.
            if (vchtype != "212" && vchtype != "218" && vchtype != "224")
                return;
            
            if(QueryPara["priceid"].ToString()!="")
            {
                this.Form.grid.Columns["total1"].ReplaceText = "";
                this.Form.grid.Columns["total2"].ReplaceText = "";
                this.Form.grid.Columns["total3"].ReplaceText = "";
            }
            else
            {
                this.Form.grid.Columns["total1"].ReplaceText = ServerContext["ReplaceText"].ToString();
                this.Form.grid.Columns["total2"].ReplaceText = ServerContext["ReplaceText"].ToString();
                this.Form.grid.Columns["total3"].ReplaceText = ServerContext["ReplaceText"].ToString();
            }
            
        }

        private void DoPhidChanged()
        {
            string vchtype = this.PageParams["vchtype"].ToString();
            if (vchtype != "212" && vchtype != "218")
                return;
            // Only for vchtype 212 and 218: phid index 1 switches the captions to return quantity
            // and amount, and any other index switches them to shipment quantity and amount.
            if (this.Form.phid.SelectedIndex == 1)
            {
                this.Form.grid.Columns["qty1"].Caption = "退货数量";
                this.Form.grid.Columns["total1"].Caption = "参考退货金额";
            }
            else
            {
                this.Form.grid.Columns["qty1"].Caption = "发货数量";
                this.Form.grid.Columns["total1"].Caption = "参考发货金额";
            }

        }
        public AllBillTotalListAction(AllBillTotalListForm form) : base(form) {}
        public AllBillTotalListAction() { }
        protected override AllBillTotalListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AllBillTotalListForm>("BillCenter/AllBillTotalList.gaml");	
        }
    }
}
