/*
 * Shared helpers for goods bill pages, written as extension methods on GoodsBillAction. Each one
 * reads or changes the bill screen through goodsAction.Pack and calls the server through
 * goodsAction.Service. GetEmployeeInfo, GetDefaultCargo and grid SaveData return their results
 * directly, while GetBillDetail and GetPtypesReferprice deliver results to callbacks that update
 * the grid later. Row data are IHashObject maps keyed by field name, and the employee helpers
 * share the keys etypeid, eusercode and efullname, writing empty strings for all three when no
 * employee is found. GetEmployeeInfo builds an object in exactly the shape that the (rowData,
 * employee) overload of AddEmployeeInfo copies from.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Utils;

using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch.Extensions
{
    /// <summary>
    /// 单据扩展类，提供单据处理的一些公共方法
    /// </summary>
    public static class GoodsBillExtension
    {
        /// <summary>
        /// 快捷功能按钮调单
        /// </summary>
        /// <typeparam name="TForm">窗体类型</typeparam>
        /// <typeparam name="TService">服务类型</typeparam>
        /// <param name="goodsAction">单据</param>
        /// <param name="billType">单据类型</param>
        public static void AdvantageLoadBill<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, BillType billType)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            GoodsBillUI ui = goodsAction.Pack;
            LoadBillAction action = ObjectFactory.Create<LoadBillAction>(typeof(LoadBillAction));
            // The picker gets the bill type as its int value and the subsite id as a string;
            // ui.Subsite and its Value must be set because both are dereferenced here. cid starts
            // as an empty string so the key is present even when there is no currency.
            action.PageParams["billtype"] = (int)billType;
            action.PageParams["cid"] = String.Empty;
            action.PageParams["stypeid"] = ui.Subsite.Value.ToString();
            // When the bill has a currency control, its selected value and display text replace
            // the empty cid and are passed on as fullname.
            if (ui.Currency != null)
            {
                action.PageParams["cid"] = ui.Currency.Value;
                action.PageParams["fullname"] = ui.Currency.Text;
            }
            action.ExecuteModal();
            // On Ok, the picked row (action.ReturnRowData) is sent to GetBillDetail, and the
            // detail list it returns becomes the grid's DataSource, replacing the rows the grid
            // held.
            action.Form.Ok += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                goodsAction.Service.GetBillDetail(action.ReturnRowData, delegate(IList result)
                {
                    ui.Grid.DataSource = result;
                });
            };
        }
        /// <summary>
        /// 切换借货为购货（单据类型）
        /// </summary>
        /// <typeparam name="TForm">窗体类型</typeparam>
        /// <typeparam name="TService">服务类型</typeparam>
        /// <param name="goodsAction">单据</param>
        public static void SwitchBorrowToBuy<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            IList rows = goodsAction.Pack.Grid.SaveData();
            // The checkbox is enabled only while the grid holds no rows; null and an empty list
            // from SaveData both count as empty, and a single row disables it.
            goodsAction.Pack.chkBorrowToBuy.IsEnabled = rows == null || rows.Count == 0;
        }
        /// <summary>
        /// 切换借货为销售（单据类型）
        /// </summary>
        /// <typeparam name="TForm">窗体类型</typeparam>
        /// <typeparam name="TService">服务类型</typeparam>
        /// <param name="goodsAction">单据</param>
        public static void SwitchBorrowToSale<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            IList rows = goodsAction.Pack.Grid.SaveData();
            // Same rule as SwitchBorrowToBuy, applied to chkLendToSale.
            goodsAction.Pack.chkLendToSale.IsEnabled = rows == null || rows.Count == 0;
        }

        /// <summary>
        /// 当单据类型是服务单或者回款单或者领料单特殊处理
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="rowData">行数据</param>
        /// <param name="eTypeID">员工类型ID</param>
        public static void AddEmployeeInfo<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, IHashObject rowData, string eTypeID)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            GoodsBillUI ui = goodsAction.Pack;
            // Only these five bill types carry employee fields on rows; for any other type the
            // method returns without touching rowData or calling the service.
            if (ui.BillType != BillType.服务单据
                    && ui.BillType != BillType.回款单据
                    && ui.BillType != BillType.入库单据
                    && ui.BillType != BillType.销售单据
                    && ui.BillType != BillType.领料分析表)
            {
                return;
            }

            // A null or empty row is left as it is, before any server call.
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            // Looks up the employees for the type id and returns the list directly; only the first
            // entry is used, whatever the list length.
            IList employees = goodsAction.Service.GetEmployeeInfo(eTypeID);
            if (employees == null || employees.Count <= 0)
            {
                // 没有选择默认员工，强制添加等于null和string.empty
                rowData["eusercode"] = string.Empty;
                rowData["efullname"] = string.Empty;
                rowData["etypeid"] = string.Empty;
                return;
            }
            IHashObject employee = employees[0] as IHashObject;

            // The row keeps the requested eTypeID rather than an id read from the record. E.g.
            // eTypeID "0002" with a first record of usercode "E7" and fullname "F" gives etypeid
            // "0002", eusercode "E7" and efullname "F"; a missing usercode or fullname becomes an
            // empty string.
            rowData["etypeid"] = eTypeID;
            rowData["eusercode"] = employee.GetValue<string>("usercode", string.Empty);
            rowData["efullname"] = employee.GetValue<string>("fullname", string.Empty);
        }

        /// <summary>
        /// （改单服务）根据服务类型ID获取员工信息
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="eTypeID">员工类型ID</param>
        /// <returns></returns>
        public static IHashObject GetEmployeeInfo<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, string eTypeID)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // Both paths return this fresh object with all three employee keys set, so callers can
            // copy from it directly.
            IHashObject employeeInfo = new HashObject();
            IList employees = goodsAction.Service.GetEmployeeInfo(eTypeID);
            if (employees == null || employees.Count <= 0)
            {
                // 没有选择默认员工，强制添加等于null和string.empty
                employeeInfo["eusercode"] = string.Empty;
                employeeInfo["efullname"] = string.Empty;
                employeeInfo["etypeid"] = string.Empty;
                return employeeInfo;
            }
            IHashObject employee = employees[0] as IHashObject;

            // Unlike the row overload that takes an id, etypeid here comes from the record's
            // typeid, defaulting to an empty string.
            employeeInfo["etypeid"] = employee.GetValue<string>("typeid", string.Empty);
            employeeInfo["eusercode"] = employee.GetValue<string>("usercode", string.Empty);
            employeeInfo["efullname"] = employee.GetValue<string>("fullname", string.Empty);
            return employeeInfo;
        }

        /// <summary>
        /// （改单服务）将员工信息写入行数据
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="rowData">行数据</param>
        /// <param name="employee">员工信息</param>
        public static void AddEmployeeInfo<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, IHashObject rowData, IHashObject employee)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            GoodsBillUI ui = goodsAction.Pack;
            // Same bill-type gate as the overload taking an id, so both row paths agree on which
            // bills get employees.
            if (ui.BillType != BillType.服务单据
                    && ui.BillType != BillType.回款单据
                    && ui.BillType != BillType.入库单据
                    && ui.BillType != BillType.销售单据
                    && ui.BillType != BillType.领料分析表)
            {
                return;
            }

            // A null or empty employee object leaves the row's existing employee fields as they
            // are.
            if (rowData == null || rowData.Count == 0 || employee==null || employee.Count==0)
            {
                return;
            }

            // Values are copied as stored, so an employee from GetEmployeeInfo holding empty
            // strings clears the row's fields.
            rowData["etypeid"] = employee["etypeid"];
            rowData["eusercode"] = employee["eusercode"];
            rowData["efullname"] = employee["efullname"];
        }
        

        /// <summary>
        /// （避免重复逻辑）处理单据表格数据中的通用属性赋值
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="target"></param>
        /// <param name="employees">改单服务员工默认信息</param>
        public static void AddEmployeeInfo<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, DataGrid target, IList employees)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // This grid-wide overload has no bill-type gate. A null grid or a grid with no rows is
            // left untouched, DataSource included.
            if (target == null)
            {
                return;
            }

            IList gridRows = target.SaveData();
            if (gridRows == null || gridRows.Count == 0)
            {
                return;
            }

            foreach (IHashObject rowData in gridRows)
            {
                // The choice depends only on employees, so every row gets the same values: either
                // the first employee's or the three empty strings.
                if (employees != null && employees.Count > 0)
                {
                    IHashObject employee = employees[0] as IHashObject;

                    // typeid is read without a fallback, while usercode and fullname fall back to
                    // empty strings.
                    rowData["etypeid"] = employee.GetValue<string>("typeid");
                    rowData["eusercode"] = employee.GetValue<string>("usercode", string.Empty);
                    rowData["efullname"] = employee.GetValue<string>("fullname", string.Empty);
                }
                else
                {
                    // 没有选择默认员工，强制添加等于null和string.empty
                    rowData["eusercode"] = string.Empty;
                    rowData["efullname"] = string.Empty;
                    rowData["etypeid"] = string.Empty;
                }
            }
            // The edited rows are assigned back as DataSource so the grid shows the new employee
            // fields.
            target.DataSource = gridRows;
        }

        /// <summary>
        /// 刷新网格表格的参考进价（如果有更新进价或者更新进价时需要刷新）
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="target"></param>
        /// <param name="stypeID"></param>
        public static void RefreshReferprice<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, DataGrid target,
                                                              string stypeID)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // Nothing is requested when the grid is missing or has no rows.
            if (target == null)
            {
                return;
            }
            var gridRows = target.SaveData();
            if (gridRows == null || gridRows.Count == 0)
            {
                return;
            }
            // The request carries only typeid and munitid for each row; a row without munitid is
            // sent as -1.
            List<IHashObject> rows = new List<IHashObject>();
            foreach (IHashObject rowData in gridRows)
            {
                string typeid = rowData.GetValue<string>("typeid");
                int munitid = rowData.GetValue<int>("munitid", -1);
                rows.Add(new HashObject(new string[] { "typeid", "munitid" }, new object[] { typeid, munitid }));
            }

            // The reply arrives in this callback. Rows are matched against the gridRows list read
            // before the call, and a null reply changes nothing.
            goodsAction.Service.GetPtypesReferprice(rows, stypeID, queryResult =>
            {
                if (queryResult == null)
                {
                    return;
                }
                // Indexes the reply by typeid, then by munitid. E.g. replies {P1, 2, 5.5} and {P1,
                // -1, 4.0} give query["P1"][2] and query["P1"][-1]; a later reply with the same
                // pair overwrites an earlier one, and replies without typeid are dropped.
                var query = new Dictionary<string, Dictionary<int, IHashObject>>();
                foreach (IHashObject item in queryResult)
                {
                    var typeid = item.GetValue<string>("typeid");
                    if (typeid == null)
                    {
                        continue;
                    }
                    if (!query.ContainsKey(typeid))
                    {
                        query[typeid] = new Dictionary<int, IHashObject>();
                    }
                    query[typeid][item.GetValue<int>("munitid", -1)] = item;
                }
                // Each grid row is looked up on both typeid and munitid. A missing munitid reads
                // as -1 on both sides, so such rows match replies that also lack it. Rows without
                // typeid, and rows with no matching reply or a null one, keep their price.
                foreach (IHashObject item in gridRows)
                {
                    var typeid = item.GetValue<string>("typeid");
                    if (typeid == null)
                    {
                        continue;
                    }
                    Dictionary<int, IHashObject> items;
                    if (!query.TryGetValue(typeid, out items))
                    {
                        continue;
                    }
                    IHashObject r;
                    if (!items.TryGetValue(item.GetValue<int>("munitid", -1), out r) || r == null)
                    {
                        continue;
                    }
                    var referprice = r.GetValue<decimal>("referprice");
                    // Only changed prices are written. E.g. a row P1/2 at 5.0 with a reply of 5.5
                    // gets referprice 5.5 and is pushed to the grid at its __rowIndex, while a row
                    // already at 5.5 is skipped.
                    if (referprice == item.GetValue<decimal>("referprice"))
                    {
                        continue;
                    }
                    item["referprice"] = referprice;
                    target.ModifyRowData(item.GetValue<int>("__rowIndex"), item, true);
                }
            });
        }

        /// <summary>
        /// 库存盘点载入原来入库单
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public static void StockLoadOldBillCopy<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, IHashObject from,
            IHashObject to, string key = "details")
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // A null source or target leaves everything unchanged.
            if (from == null || to == null)
            {
                return;
            }

            // Each source key is handled once: the key named by key merges detail lines, and every
            // other key only fills gaps in the target.
            foreach (KeyValuePair<string, object> f in from)
            {
                if (f.Key == key)
                {
                    // The target list is always read from and written back to "details", while the
                    // source list comes from key; a missing list on either side starts empty.
                    IList tos = to.GetValue<IList>("details");
                    if (tos == null)
                    {
                        tos = new HashObjectList();
                    }

                    IList froms = from.GetValue<IList>(key);
                    if (froms == null)
                    {
                        froms = new HashObjectList();
                    }
                    StringBuilder stringBuilder = new StringBuilder();
                    // A source line counts as already loaded when some target line has equal
                    // frombillnumberid and frombillid, with all four keys present. Each such
                    // target line is marked isref = 1 and reported, and the source line is not
                    // added. Lines without these keys are always appended.
                    foreach (HashObject t1 in froms)
                    {
                        bool flag = true;
                        foreach (HashObject t2 in tos)
                        {
                            if (!t1.ContainsKey("frombillnumberid")
                                || !t1.ContainsKey("frombillid")
                                || !t2.ContainsKey("frombillnumberid")
                                || !t2.ContainsKey("frombillid")
                                || (t1.GetValue<string>("frombillnumberid") != t2.GetValue<string>("frombillnumberid")
                                    || t1.GetValue<string>("frombillid") != t2.GetValue<string>("frombillid")))
                            {
                                continue;
                            }

                            // 标记单据已调入不能重复多次调入
                            t2["isref"] = 1;
                            stringBuilder.Append(string.Format("商品{0}已调入！\r\n", t1["fullname"]));
                            flag = false;
                        }
                        if (flag)
                        {
                            // Appended lines join tos right away, so a later source line with the
                            // same pair is treated as already loaded.
                            tos.Add(t1);
                        }
                    }

                    // All already-loaded lines are reported together in one alert, shown only when
                    // there is at least one.
                    if (stringBuilder.ToString().Trim().Length > 0)
                    {
                        UIUtils.CheckAlert(true, stringBuilder.ToString());
                    }
                    // Writing the list back makes a list created above part of the target.
                    to["details"] = tos;
                }
                else if (!to.ContainsKey(f.Key) || to[f.Key] == null || string.IsNullOrEmpty(Convert.ToString(to[f.Key])))
                {
                    // Target values win unless they are missing, null or empty as text. E.g. a
                    // target memo "" with a source memo "x" becomes "x", while a target number
                    // "B1" stays.
                    to[f.Key] = from[f.Key];
                }
            }
        }

        /// <summary>
        /// （记住上次使用的仓位） 获取当前选择账户的默认仓位
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <returns></returns>
        public static IHashObject GetDefaultCargoInfo<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // Keys are added only for the warehouses that apply, so the result can be empty but is
            // never null.
            var cargoInfo = new HashObject();
            // For the inbound warehouse, its id and name go under the keys ending in 2, and its
            // default cargo goes under incargoid and cargofullnamein. stockInEdit.Value must be
            // set because it is converted to a string.
            if (goodsAction.Pack.stockInEdit != null)
            {
                var kfullname2 = goodsAction.Pack.stockInEdit.Text;
                var ktypeid2 = goodsAction.Pack.stockInEdit.Value.ToString();
                cargoInfo["ktypeid2"] = ktypeid2;
                cargoInfo["kfullname2"] = kfullname2;
                // One lookup per warehouse. The returned object is read directly, so the service
                // must return one.
                var cargo = goodsAction.Service.GetDefaultCargo(ktypeid2);
                cargoInfo["incargoid"] = cargo.GetValue<string>("cargoid");
                cargoInfo["cargofullnamein"] = cargo.GetValue<string>("cargofullname");
            }

            // The outbound warehouse and its default cargo are read only for 库存盘点 and 领料分析表 bills,
            // under keys without a suffix.
            if (goodsAction.Pack.BillType == BillType.库存盘点
                || goodsAction.Pack.BillType == BillType.领料分析表)
            {
                if (goodsAction.Pack.stockEdit != null)
                {
                    var kfullname = goodsAction.Pack.stockEdit.Text;
                    var ktypeid = goodsAction.Pack.stockEdit.Value.ToString();
                    cargoInfo["ktypeid"] = ktypeid;
                    cargoInfo["kfullname"] = kfullname;
                    var cargo = goodsAction.Service.GetDefaultCargo(ktypeid);
                    cargoInfo["cargoid"] = cargo.GetValue<string>("cargoid");
                    cargoInfo["cargofullname"] = cargo.GetValue<string>("cargofullname");
                }
            }

            return cargoInfo;
        }

        /// <summary>
        /// 根据单据添加或修改商品餐饮属性
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="goodsAction"></param>
        /// <param name="rowData"></param>
        public static void AddWXProperty<TForm, TService>(this GoodsBillAction<TForm, TService> goodsAction, IHashObject rowData)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            var ui = goodsAction.Pack;
            // For the listed types an empty wxproperty defaults to "1" and a set value is kept;
            // every other type has it cleared to null.
            switch (ui.BillType)
            {
                case BillType.厨打点菜:
                case BillType.点菜单:
                case BillType.厨打退货:
                case BillType.退菜单:
                case BillType.快销单据:
                case BillType.零售单据:
                case BillType.快销退货:
                case BillType.零售退货:
                case BillType.单位换算表:
                case BillType.调价单据:
                case BillType.销售单据:
                case BillType.销售订货:
                    if (string.IsNullOrEmpty(rowData.GetValue<string>("wxproperty", string.Empty)))
                    {
                        rowData["wxproperty"] = "1";
                    }
                    // 销售单据 and 销售订货 also clear it when IfWx exists and is unchecked, even if it
                    // was just set to "1".
                    if ((ui.BillType == BillType.销售单据 || ui.BillType == BillType.销售订货)
                        && ui.IfWx != null && !ui.IfWx.IsChecked)
                    {
                        rowData["wxproperty"] = null;
                    }
                    break;
                default:
                    rowData["wxproperty"] = null;
                    break;
            }

            // Cargo is cleared when the type is in this list and wxproperty is "1", and otherwise
            // whenever IfWx exists and is checked. E.g. a 零售单据 with an empty wxproperty becomes
            // "1" and loses its cargo; a 销售单据 with IfWx checked keeps "1" and loses its cargo
            // through the second branch.
            if ((ui.BillType == BillType.凉菜退菜
                || ui.BillType == BillType.厨打退货
                || ui.BillType == BillType.厨打点菜
                || ui.BillType == BillType.退菜单
                || ui.BillType == BillType.点菜单
                || ui.BillType == BillType.快销单据
                || ui.BillType == BillType.快销退货
                || ui.BillType == BillType.零售单据
                || ui.BillType == BillType.零售退货
                || ui.BillType == BillType.单位换算表
                || ui.BillType == BillType.调价单据)
                && rowData.GetValue<string>("wxproperty", string.Empty) == "1")
            {
                rowData["cargoid"] = null;
                rowData["cargofullname"] = null;
            }
            else if (ui.IfWx != null && ui.IfWx.IsChecked)
            {
                rowData["cargoid"] = null;
                rowData["cargofullname"] = null;
            }
        }

        /// <summary>
        /// 将借货转为购货或销售的单据（商品列表中数据为普通状态）
        /// </summary>
        /// <typeparam name="TForm"></typeparam>
        /// <typeparam name="TService"></typeparam>
        /// <param name="page"></param>
        /// <param name="billInfo"></param>
        public static void UIControlBillIsLendToNormal<TForm, TService>(this GoodsBillAction<TForm, TService> page, IHashObject billInfo)
            where TForm : Galbenia.Windows.Controls.Form
            where TService : GoodsBillServiceProxy
        {
            // A null page or bill, or a bill without details, leaves the controls as they are.
            if (page == null || billInfo == null)
            {
                return;
            }

            GoodsBillUI ui = page.Pack;
            IList details = billInfo.GetValue<IList>("details");
            if (details == null)
            {
                return;
            }

            // The first detail with lendbillnumberid above 0 makes Subsite and Btype read-only and
            // ends the scan. A missing lendbillnumberid counts as 0, and nothing here makes the
            // controls editable again.
            foreach (IHashObject detailData in details)
            {
                // 借货转为购货或销售的单据（商品列表中数据为普通状态，不是借货状态）借货转为购货或销售的单据只允许修改一次！
                if (detailData.GetValue<int>("lendbillnumberid", 0) > 0)
                {
                    if (ui.Subsite != null)
                    {
                        ui.Subsite.IsReadOnly = true;
                    }
                    if (ui.Btype != null)
                    {
                        ui.Btype.IsReadOnly = true;
                    }
                    break;
                }
            }
        }

    }
}
