/*
 * Backs a form for querying stock in/out data over a date range, with its layout loaded from
 * "Stock/InOutStockDst.gaml". ShowData checks the start and end dates, then reloads the grid
 * through its pager using the form's saved values as query parameters. ShowList and ShowDetail
 * open separate MDI pages and hand them the form's current values as their page parameters.
 * Nothing is held between calls; each handler reads the form afresh.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock {
    public class InOutStockDstAction : PageAction<InOutStockDstForm,InOutStockDstServiceProxy> {
        #region 固定代码 模板号(2)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定窗体的内容。
        public InOutStockDstAction(InOutStockDstForm form) : base(form) {}
        public InOutStockDstAction() {} 
        #endregion


        #region 固定代码 模板号(1)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定窗体的内容。
        protected override InOutStockDstForm CreateForm() {
            return GamlReader.LoadForm<InOutStockDstForm>("Stock/InOutStockDst.gaml");
        } 
        #endregion


        #region 固定代码 模板号(3)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定强窗体的内容。
        public override void Initialize() {
            base.Initialize();
        }
        #endregion

        #region 固定代码 模板号(4)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定强窗体的内容。
        internal void ShowData(Object sender, EventArgs e) {
            // The checks run in order and stop at the first failure. The grid reloads only when
            // both dates are set and the start is not later than the end; equal dates pass because
            // the comparison is strict.
            if(Form.startdate.Value==null){
                MessageBox.Show("请正确设置开始日期！");
            }
            else if(Form.enddate.Value==null){
                MessageBox.Show("请正确设置结束日期！");
            }
            else if(Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value)){
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else{
                // The same control "grid" is fetched as XWGrid to clear it and as DataGrid to
                // reach its pager. It is cleared before the pager refresh reloads it with the
                // cloned form values.
                IHashObject ps=Form.SaveData().Clone();
                Form.GetControl<XWGrid>("grid").Clear();
                Form.GetControl<DataGrid>("grid").Pager.Refresh(ps);
            }
        }


        #endregion

        #region 固定代码 模板号(5) 脚本编辑-----动作 ShowList

        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定强窗体的内容。
        internal void ShowList(Object sender, EventArgs e) {
            // ShowList and ShowDetail differ only in the action they create. Both pass this form's
            // current saved data as the new page's PageParams before opening it as an MDI window.
            PageAction action=new InOutStockDstListAction();
            IHashObject param=Form.SaveData();
            action.PageParams=param;
            action.ExecuteMDI(); 
        }
        #endregion

        #region 固定代码 模板号(6) 脚本编辑-----动作 ShowDetail


        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定强窗体的内容。
        internal void ShowDetail(Object sender, EventArgs e) {
            PageAction action=new InOutStockDstDetailAction();
            IHashObject param=Form.SaveData();
            action.PageParams=param;
            action.ExecuteMDI(); 
        }

        #endregion
    }
}
