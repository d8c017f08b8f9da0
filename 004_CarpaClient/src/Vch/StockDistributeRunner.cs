/*
 * Opens the stock distribution page for the goods line selected in a bill's grid.
 * doStockDistribute first requires a branch selection when SysData.IfSType is set, then reads the
 * selected row's typeid, fullname and usercode, flagging a row with no typeid key, an empty typeid
 * or a service item. Those values go with the bill type and the branch into
 * Param_doStockDistribute, whose ToHash result becomes the parameters of the modally shown page.
 * Run builds a fresh runner around the given bill UI for each call.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Carpa;
using CarpaServer.Belvovel.Proxy;
using CarpaServer.Common;

namespace CarpaClient.Vch
{
    public class StockDistributeRunner
    {
        private GoodsBillUI Pack;
        public StockDistributeRunner(GoodsBillUI Pack)
        {
            this.Pack = Pack;
        }



        /// <summary>
        /// Its public fields become the page parameters, and ToHash keeps field names as they are,
        /// so the keys are ptypeid, pfullname, pusercode, stypeid, sfullname and billtype.
        /// </summary>
        public class Param_doStockDistribute : ObjectHashMapper
        {
            public String ptypeid;
            public String pfullname;
            public String pusercode;
            public String stypeid;
            public String sfullname;
            public int billtype;
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStockDistribute(object sender, EventArgs e)
        {
            // Convert.ToString gives an empty string for a null Value, so a missing branch is
            // caught by IsNullOrEmpty.
            String subsitecode = System.Convert.ToString(Pack.Subsite.Value);

            UIUtils.CheckError(
                String.IsNullOrEmpty(subsitecode) && SysData.IfSType,
                "分支机构选择无效，请先选择分支机构！"
            );

            IHashObject row = Pack.Grid.SelectedRowData;
            String ptypeid = "";
            String pfullname = "";
            String pusercode = "";
            if (row != null && row.ContainsKey("typeid"))
            {
                ptypeid = row["typeid"].ToString();
                pfullname = row["fullname"].ToString();
                pusercode = row["usercode"].ToString();
                

                UIUtils.CheckError(ptypeid == "", "请选择商品！");
                // GetValue falls back to "", so a row with no isservice value is treated as an
                // ordinary goods item.
                UIUtils.CheckError(row.GetValue<String>("isservice", "") == "1", "服务类商品不能查看库存分布！");

                Param_doStockDistribute param = new Param_doStockDistribute();
                param.billtype = (int)Pack.BillType;
                param.ptypeid = ptypeid;
                param.pfullname = pfullname;
                param.pusercode = pusercode;
                param.stypeid = (Pack.Subsite.Value ?? "").ToString();
                param.sfullname = (Pack.Subsite.Text ?? "").ToString();
                var url = "~/Common/StockDistribute.gaml";
                Form DetailForm = PageManager.ShowModal(url, param.ToHash());
            }
            else
            {
                UIUtils.CheckError(true, "请选择商品！");
            }
        }

        public static void Run(GoodsBillUI Pack, object sender, EventArgs e) { 
  	        new StockDistributeRunner(Pack).doStockDistribute(sender,e);
        }
    }
}
