/*
 * Runs a modal multi-select from a goods bill and appends each chosen row to the bill's grid. Run
 * creates a runner over the GoodsBillUI and passes doMultQueryAtype a callback. doMultQueryAtype
 * builds a Params from the bill type, the bill type edit, and the form's query, Subsite, currency
 * and denomination controls. It copies these into the action's page parameters, hooks the Ok
 * event, then shows the action with ExecuteModal. When Ok fires, the callback converts and appends
 * each selected row, may disable the currency control, and focuses the usercode column if there is
 * one.
 */
using System;
using SelneFen.Vch;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common;
using CarpaClient.Plug;
using CarpaClient.Common;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 多选分店方法类(其中包括类初始化类和初始化mode值，多选form对象实例和跳转的galy类)
    /// </summary>
    public class MultAtypeRunner
    {
        private GoodsBillUI Pack;
        private DataGrid grid;

        /// <summary>
        /// This is read through Pack each time, so the query properties below look in the bill's
        /// current form.
        /// </summary>
        private Form _Form { get { return Pack.Form; } }

        public MultAtypeRunner(GoodsBillUI Pack)
        {
            this.Pack = Pack;
        }

        public void doMultQueryAtype(object sender, EventArgs e, DAfterMultiSelector aftermulti)
        {
            Params ps = new Params();
            ps.type = AppUtils.GetQueyType(Pack.BillType);
            ps.billtype = ((Galbenia.Windows.Controls.EditControl)Pack.BillTypeEdit).Value;
            ps.filter = QueryFilter;
            ps.stypeid = QueryStype;
            ps.cid = QueryCurrency;
            ps.cidfullname = QueryCurrencyFullName;
            ps.mode = Mode;
            // Empty string when the bill has no Denominated control.
            ps.denominated = Pack.Denominated != null ? ((EditControl)Pack.Denominated).Value : "";
            // CheckError receives true, with the message, when the Subsite value's text is empty.
            UIUtils.CheckError(ps.stypeid.ToString().Length == 0,"分支机构不能为空！");
            ps.ifmult = true;
                  

            var action = ObjectFactory.Create<MultAtypeSelectorAction>(typeof(MultAtypeSelectorAction));

            ps.FillHash(action.PageParams);

            // The grid is taken from Pack only when Ok fires; the selected rows and that grid are
            // then passed to the callback.
            action.Form.Ok += (sender_, e_) =>
                              {
                                  grid = Pack.Grid;
                                  aftermulti(action.selectedData, grid);
                              };

            action.ExecuteModal();
        }

        /// <summary>
        /// 静态方法一窗口
        /// </summary>
        public static void Run(GoodsBillUI Pack, object sender, EventArgs e, RowDataConverter converter)
        {
            MultAtypeRunner lfl = new MultAtypeRunner(Pack);
            lfl.doMultQueryAtype(sender, e, (multData, grid) =>
            {
                // An empty selection returns at once, leaving the grid, the currency control and
                // the focus unchanged.
                if (multData.Count <= 0) return;

                var hashList = new HashObjectList();

                bool checkCurrency = false;
                //遍历多选回来的数据
                foreach (IHashObject row in multData)
                {
                    #region 将分店编码，分店全称，合计转入金额，合计折扣金额，卡号加入第一行显示
                    // A single row whose nid text is "34" is enough to disable the currency
                    // control once the loop ends.
                    if (row["nid"].ToString() == "34") checkCurrency = true;
                    grid.CheckCanAppend();
                    // Runs on the raw selected row, before converter turns it into grid row data.
                    AppBillUtils.doGridEtypeDtypeInfo(Pack, row);
                    grid.AppendRowData(converter(row));
                    #endregion
                }

                if (checkCurrency)
                {
                    Pack.Currency.IsEnabled = false;
                }

                if (grid.FindColumn("usercode") != null) grid.FindColumn("usercode").Focus();
            });
        }

        private object QueryStype { get { return ((EditControl)_Form.FindControl<XWSelectorEdit>("Subsite")).Value; } }
        private object QueryCurrency { get { return ((EditControl)_Form.FindControl<DropDownEdit>("Currency")).Value; } }
        private object QueryCurrencyFullName { get { return ((EditBase)_Form.FindControl<DropDownEdit>("Currency")).Text; } }
        private object QueryFilter { get { return ((EditControl)_Form.FindControl<TextEdit>("QueryFilter")).Value; } }
        private object queryType { get { return ((EditControl)_Form.FindControl<DropDownEdit>("UserCodeOrFullName")).Value; } }
        /// <summary>
        /// A UserCodeOrFullName value of "0" gives "usercode"; any other value, such as "1", gives
        /// "fullname".
        /// </summary>
        private string Mode { get { return queryType.ToString() == "0" ? "usercode" : "fullname"; } }

        public class Params : ObjectHashMapper
        {
            public string type;
            public object filter;
            public string mode;
            public object billtype;
            public bool ifmult;
            public object stypeid;
            public object cid;
            public object cidfullname;
            public object denominated;

            public Params() { }
        }
    }
}
