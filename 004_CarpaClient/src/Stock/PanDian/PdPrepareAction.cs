/*
 * Sets up the stocktaking preparation page: its warehouse selector lists only warehouses whose
 * ktypeid appears in stockpdstate, and a query handler checks the date range before reloading the
 * result grid. Initialize configures the selector once, and ShowData, wired to a form event,
 * passes the form's current values to the grid pager as query parameters.
 */
using System;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stock.PanDian;
using CarpaServer.Stock.PanDian.Proxy;
using CarpaClient.Selector;


namespace CarpaClient.Stock.PanDian
{
    /// <summary>
    /// PdPrepareAction用于处理PdPrepareForm窗体的功能。
    /// </summary>
    public class PdPrepareAction : PageAction<PdPrepareForm, PdPrepareServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
            // List-only mode is set before the SQL filter below narrows which warehouses that list
            // holds.
            SelectorUtils.SetSelectorIsOnlyList(Form.mKtype, true);

            //设置盘点开启仓库
            if (AppUtils.Left(AppUtils.branchid, 5).Equals("00004"))
            {
                // Branches whose id starts with this prefix see only their own warehouses;
                // doubling single quotes keeps the id inside its SQL string literal, so O'B
                // becomes O''B.
                SelectorUtils.SetSelectorSqlForWhere(Form.mKtype, string.Format(" And ktypeid in (select ktypeid from stockpdstate) AND branchid = '{0}'", AppUtils.branchid.Replace("'", "''")));
                
            }
            else
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.mKtype, " And ktypeid in (select ktypeid from stockpdstate)");
            }
        }
        #endregion
        #region 自定义事件
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
           // Both dates are known to be non-null by this point, and equal start and end dates
           // pass.
           if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // The form values are cloned, the grid is emptied, and only then is the pager
            // refreshed with the clone as its parameters.
            var hash = Form.SaveData().Clone();     
            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(hash);
        }
        #endregion
        public PdPrepareAction(PdPrepareForm form)
            : base(form)
        {
        }
        public PdPrepareAction()
        {
        }
        protected override PdPrepareForm CreateForm()
        {
            return GamlReader.LoadForm<PdPrepareForm>("Stock/PanDian/PdPrepare.gaml");
        }
    }
}
