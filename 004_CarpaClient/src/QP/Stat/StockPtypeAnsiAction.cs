/*
 * Shows the stock-alarm analysis report and turns chosen goods into alarm settings on the server.
 * Initialize writes the query date range into the tip and masks cost and margin columns for users
 * without cost-price rights. setUnitsProperty hands the base class its unit and quantity-column
 * settings. doCheckSelect caps the number of checked rows. doGenBill joins the checked goods into
 * one id string, collects options from a modal edit page, sends them with the current query
 * parameters to GenData, and refreshes the page. btnstopClick toggles the stopped-goods condition
 * and reloads the grid.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;

using System.Collections;
using System.Collections.Generic;
using SelneFen.QP.Stat;
 

 

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 库存报警设置智能分析
    /// </summary>
    public class StockPtypeAnsiAction : ReportBasePager<StockPtypeAnsiForm, StockPtypeAnsiServiceProxy>
    {


        public override void Initialize()
        {
            base.Initialize();
            // PageParams must hold startdate and enddate, since ToString is called on both; the
            // tip reads as start 至 end.
            this.Form.queryTip.Text = ((IDictionary<string, object>)PageParams)["startdate"].ToString() + "至" + ((IDictionary<string, object>)PageParams)["enddate"].ToString();
            GirdReplaceText(new string[] { "costtotal", "maoli", "maolilv" });
        }
        public override void setUnitsProperty()
        {
            // Supplies the base class with the unit dropdown name, stock unit as the default, the
            // grid name, the comma-separated quantity columns and the type id column.
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.stockunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty,rjqty,kcqty,uplimitqty,sxgsqty,orderqty,dhkcqty,downlimitqty,xxgsqty";
            StrTypeName = "typeid";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_STOCKPTYPEANSI_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_STOCKPTYPEANSI_PRINT;
        }
        private void GirdReplaceText(String[] name)
        {
            foreach (string g in name)
            {
                // Without cost-price rights each named column shows "****"; with them the
                // replacement text is cleared.
                base.Form.grid.FindColumn(g).ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            }
        }
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {

            //需求、限制 最大可选中150条记录
            if ((bool)e.Value)
            {
                // Only checking a row is limited; unchecking is never cancelled. Because the list
                // already counts the row being checked, a count of 151 means the cap of 150 would
                // be passed, so the check is cancelled.
                DataGrid oGrid = base.Form.grid;
                IList list = oGrid.SequenceSelectedItems;
                if (list.Count > 150)//list.Count是当前选中的记录数+1
                {
                    MessageBox.Show("只能选择最多150条记录！");
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 自动建单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGenBill(object sender, EventArgs e)
        {
            string ptypeid = "";
            string pptypename = "全部记录";
            string strKTypeName = "" ;  //所查询的仓库名称

            //检查是否选择了记录
            IHashObject jrow = base.Form.grid.SelectedRowData;
            // Returns quietly when no row is focused; the CheckError below covers the case of no
            // checked rows.
            if (jrow == null) return;
            DataGrid oGrid = base.Form.grid;
            IList list = oGrid.SequenceSelectedItems;
            UIUtils.CheckError(list.Count == 0, "请选择商品信息！");

            //组织选中的商品信息
            for (int i = 0; i < list.Count; i++)
            {
               // Builds comma-joined ids and names, so rows A and B give ptypeid "A,B"; the first
               // row replaces the initial name text.
               IHashObject oRow= (IHashObject )list[i];
                if (ptypeid == "")
                {
                    ptypeid = oRow["typeid"].ToString();
                    pptypename = oRow["typeid_fullname"].ToString();
                }
                else
                {
                    ptypeid = ptypeid + "," + oRow["typeid"].ToString();
                    pptypename = pptypename + "," + oRow["typeid_fullname"].ToString();
                }
            }
            // The warehouse name comes from a copy of the pager query parameters, so the query
            // behind the current page decides kclx.
            IHashObject intKTypeID = base.Form.grid.Pager.QueryParams.Clone();
            strKTypeName = intKTypeID ["kfullname"].ToString( );
            
            //启动模式窗口
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockPtypeAnsiEditAction));
            action.PageParams["kclx"] = strKTypeName ;
            action.PageParams["pjfw"] = pptypename;
            action.ExecuteModal();
            // The handler runs when the edit form raises Ok. It merges the form's saved data with
            // the pager query parameters and the joined ids.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                base.Form.grid.Pager.QueryParams.CopyTo(data);
                data["ptypeid"] = ptypeid;
                // rad1 gives "O"; otherwise rad2 gives "U"; otherwise "D".
                data["ntype"] = Convert.ToBoolean(data["rad1"]) ? "O" : Convert.ToBoolean(data["rad2"]) ? "U" : "D";
                this.Service.ShowWaiting(Form, "请稍候...");
                // GenData returns 0 on success, and the page refreshes only after the success
                // message is closed.
                this.Service.GenData(data, delegate(int r)
                {
                    if (r == 0)
                    {
                        MessageBox.Show("数据操作成功！", delegate
                        {
                            base.Form.grid.Pager.RefreshPage();
                        });
                    }
                    else
                    {
                        UIUtils.CheckError(true, "数据操作失败！");
                    }
                });
            };

        }
        public void doInput(object sender, EventArgs e)
        {
            // Opens the input page modally over this form.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(StockPtypeAnsiInputAction)), Form);
        }
        public void doShowHint(object sender, EventArgs e)
        {
            String content = "功能描述：\n库存报警设置智能分析是以前段时间的销售量作为统计依据，根据用户输入的上、下限及订货库存天数来推算库存报警的设置。";
            content = content + "\n公式如下：";
			content = content + "\n      上限公式=日均销量×上限公式对应天数";
			content = content + "\n      订货库存公式=日均销量×订货库存公式对应天数";
			content = content + "\n      下限公式=日均销量×下限公式对应天数";
			content = content + "\n      其中：";
			content = content + "\n            日均销量 = (指定时间的销售量) ÷ (销售天数)";
			content = content + "\n公式说明：";
			content = content + "\n      如果选择仓库，指定时间的销售量为该仓库的销售总量，否则为全部仓库的销售总量";
			
            MessageBox.Show(content);
        }
        internal void btnstopClick(object sender, EventArgs e)
        {
            // Displaystop alternates between empty and "0", and the button text then names the
            // opposite choice for the next click.
            string strvalue1 = ((object)this.Form.Displaystop.Value).ToString();
			if (strvalue1 == "")
			{
				this.Form.Displaystop.Value="0";
				this.Form.btnstop.Text="显示停用商品";
			}
			else
			{
				this.Form.Displaystop.Value="";
				this.Form.btnstop.Text="不显示停用商品";
			}
            IHashObject condition = new HashObject();
            condition["displaystop"] = ((object)this.Form.Displaystop.Value).ToString();
            // Refresh receives a new condition that holds only displaystop.
            base.Form.grid.Pager.Refresh(condition);
        }
        public StockPtypeAnsiAction(StockPtypeAnsiForm form)
            : base(form)
        {
        }
        public StockPtypeAnsiAction()
        {
        }
        protected override StockPtypeAnsiForm CreateForm()
        {
            return GamlReader.LoadForm<StockPtypeAnsiForm>("QP/Stat/StockPtypeAnsi.gaml");
        }
       
    }

}
