/*
 * Opens a modal multi-select on the goods bill and appends the chosen rows to its grid, along the
 * same path as the other runner. Run creates a runner and passes a callback to doMultQueryBtype.
 * That method fills a Params from the bill type, the form's QueryFilter and UserCodeOrFullName
 * controls and the bill currency. It copies the Params into the action's page parameters, wires Ok
 * and shows the action modally. On Ok, each selected row may get an alertday, then is checked for
 * append, converted and added to the grid.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common;
using BillType = CarpaServer.Common.Proxy.BillType;
using CarpaClient.Plug;
using CarpaClient.Common;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 多选供应商方法类(其中包括类初始化类和初始化mode值，多选form对象实例和跳转的galy类)
    /// </summary>
    public class MultBtypeRunner
    {
        private GoodsBillUI Pack;
        private DataGrid grid;

        private Form _Form { get { return Pack.Form; } }

        public MultBtypeRunner(GoodsBillUI Pack)
        {
            this.Pack = Pack;
        }

        public void doMultQueryBtype(object sender, EventArgs e,DAfterMultiSelector aftermulti)
        {
            Params ps = new Params();
            ps.type = AppUtils.GetQueyType(Pack.BillType);
            ps.filter = QueryFilter;
            ps.mode = Mode;
            // Empty string when the bill has no Currency control.
            ps.cid = this.Pack.Currency != null ? ((EditControl)Pack.Currency).Value : "";

            var action = ObjectFactory.Create<MultBtypeSelectorAction>(typeof(MultBtypeSelectorAction));

            ps.FillHash(action.PageParams);

            // Pack.Grid is read when Ok fires, not when the runner is built.
            action.Form.Ok += (sender_, e_) =>
                              {
                                  grid = Pack.Grid;
                                  aftermulti(action.selectedData,grid);
                              };

            action.ExecuteModal();
        }

        /// <summary>
        /// 静态方法一窗口
        /// </summary>
        public static void Run(GoodsBillUI Pack, object sender, EventArgs e, RowDataConverter converter)
        {
            MultBtypeRunner lfl = new MultBtypeRunner(Pack);
            lfl.doMultQueryBtype(sender, e, (multData, grid) =>
            {
                // If no rows are selected, nothing is appended and the focus does not move.
                if (multData.Count <= 0) return;

                var hashList = new HashObjectList();

                //遍历多选回来的数据
                foreach (IHashObject row in multData)
                {
                    // Only the four bill types listed get an alertday; rows for any other type go
                    // to the converter unchanged.
                    switch (Pack.BillType)
                    {
                        case BillType.进货单:
                        case BillType.进货退单:
                        case BillType.订货单:
                        case BillType.订货退单:
                            // alertday is written into the row before conversion. It is computed
                            // from the row itself, the bill date control's value and the bill type
                            // as an int.
                            row["alertday"] = ClientBillUtils.CalcAlertDay(row, ((EditControl)Pack.BillDate).Value, (int)Pack.BillType);
                            break;
                    }
                    #region 将供应商编码，供应商全称，输入时把合计的金额加入第一行显示
                    grid.CheckCanAppend();
                    grid.AppendRowData(converter(row));
                    #endregion
                }

                // Focus moves only when the grid has a usercode column.
                if (grid.FindColumn("usercode") != null) grid.FindColumn("usercode").Focus();
            });
        }

        private object QueryFilter { get { return ((EditControl)_Form.FindControl<TextEdit>("QueryFilter")).Value; } }
        private object queryType { get { return ((EditControl)_Form.FindControl<DropDownEdit>("UserCodeOrFullName")).Value; } }
        private string Mode { get { return queryType.ToString() == "0" ? "usercode" : "fullname"; } }

        public class Params : ObjectHashMapper
        {
            public string type;
            public object filter;
            public string mode;
            public object cid;

            public Params() { }
        }
    }
}
