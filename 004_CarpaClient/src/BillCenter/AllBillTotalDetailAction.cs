/*
 * Shows a bill summary/detail report whose behaviour depends on PageParams["vchtype"]. Initialize
 * sets the standard display mode and adds a SelfHelp = 0 filter to Branch1 unless vchtype is
 * "224". It also hooks Branch1 selection so that sBtype's selector Tag follows the chosen branch.
 * ShowData validates the dates, builds the query from the form plus fixed fields, refreshes the
 * grid, and then adjusts column captions and replace text for certain vchtypes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.vch;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Base;
using CarpaClient.Selector;
using DressDisplayMode = CarpaClient.Controls.DressDisplayMode;

namespace CarpaClient.BillCenter
{
    public class AllBillTotalDetailAction : PageAction<AllBillTotalDetailForm, AllBillTotalDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            ((EditControl)Form.rblDisplayMode).Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)((EditControl)Form.rblDisplayMode).Value;
            if ((PageParams["vchtype"].ToString()) != "224") 
                SelectorUtils.SetSelectorSqlForWhere(Form.Branch1, "and SelfHelp = 0 ");
            ((SelectorEdit)Form.Branch1).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(Branch1_SelectorSelected); 
            // Runs the branch handler once with null arguments, so sBtype's Tag matches the branch
            // already shown when the page opens.
            ChangeBTypeSelector();
        }
        private void ChangeBTypeSelector()
        {
            Branch1_SelectorSelected(null, null);
        }
        private void Branch1_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            string vchtype = PageParams["vchtype"].ToString();
            // Only vchtypes "45", "11", "24" and "12" change the supplier selector. For those, a
            // branch id starting "00004" or "00001" picks one of two SELECTTYPE settings, and any
            // other prefix leaves the Tag unchanged.
            if (vchtype == "45" || vchtype == "11" || vchtype == "24" || vchtype == "12")
            {
                string branchid = ((Form.Branch1.Value)).ToString();
                if (branchid.StartsWith("00004"))
                {
                    Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=32||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
                else if (branchid.StartsWith("00001"))
                {
                    Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=2||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
            }
        }
        #region GamlForm

        internal void ShowData(object sender, EventArgs e)
        {
            // The checks run in order: start date set, end date set, start not after end. The
            // first one that fails shows its message and stops the query.
            if (Form.startdate.Value==null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value ==null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject QueryPara = Form.SaveData();

            // Category and Season are always sent as 0. btypeid and ktypeid2 default to empty
            // strings when the form did not supply them.
            QueryPara["vchtype"] = PageParams["vchtype"].ToString();
            QueryPara["Category"] = 0;
            QueryPara["Season"] = 0;

            if (!QueryPara.ContainsKey("btypeid"))
                QueryPara["btypeid"] = "";
            if (!QueryPara.ContainsKey("ktypeid2"))
                QueryPara["ktypeid2"] = "";
            QueryPara["_stat"] = true;
            // Captions and replace text are applied after the refresh is requested.
            Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);
            DoPhidChanged();

            DoTotalLimit(QueryPara);
        }
       /// <summary>
       /// 根据是否进行过价格汇总 设置替换文本
       /// </summary>
       /// <param name="QueryPara"></param>
        private void DoTotalLimit(IHashObject QueryPara)
        {
            string vchtype = PageParams["vchtype"].ToString();
            if (vchtype != "212"&&vchtype != "218"&&vchtype != "224")
                 return;//没有替换文本的单据类型

          
            // A chosen price (non-empty priceid) clears the replace text on total1–total3. With no
            // price, the three columns show ServerContext["ReplaceText"] instead.
            if (QueryPara["priceid"].ToString()!="")
            {
                Form.grid.Columns["total1"].ReplaceText = "";
                Form.grid.Columns["total2"].ReplaceText = "";
                Form.grid.Columns["total3"].ReplaceText = "";
            }
                
            else
            {
                Form.grid.Columns["total1"].ReplaceText =ServerContext["ReplaceText"].ToString();
                Form.grid.Columns["total2"].ReplaceText =ServerContext["ReplaceText"].ToString();
                Form.grid.Columns["total3"].ReplaceText = ServerContext["ReplaceText"].ToString();
            }
            
        }


        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // Called when the radio list changes, to keep the grid's mode in step with it.
            Form.grid.DisplayMode = (DressDisplayMode)((EditControl)Form.rblDisplayMode).Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        #endregion

        #region 私有函数

        private void DoPhidChanged()
        {
            string vchtype = PageParams["vchtype"].ToString();
            if (vchtype != "212" && vchtype != "218")
                return;
           
            // Only vchtypes "212" and "218" relabel columns. phid index 1 uses return-quantity and
            // return-amount captions, and any other index uses shipping captions.
            if (Form.phid.SelectedIndex == 1)
            {
                Form.grid.Columns["qty1"].Caption = "退货数量";
                Form.grid.Columns["total1"].Caption = "参考退货金额";
            }
            else 
            {
                Form.grid.Columns["qty1"].Caption = "发货数量";
                Form.grid.Columns["total1"].Caption = "参考发货金额";
            }

        }
        
        #endregion

        #region 自动生成

        public AllBillTotalDetailAction(AllBillTotalDetailForm form)
            : base(form) { }
        public AllBillTotalDetailAction() { }

        protected override AllBillTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AllBillTotalDetailForm>("BillCenter/AllBillTotalDetail.gaml");
        }
        #endregion
    }
}
