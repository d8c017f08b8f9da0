/*
 * Builds the retail bill's grid columns and handles actions at the till: changing the trading
 * unit, the shipping warehouse and the salesperson, opening the cash drawer, swapping the member
 * card and splitting scale barcodes. Column setup depends on call order. GetConfigColumnName loads
 * the server's configured column names into configColumnName. Add then attaches only the columns
 * whose DataField is in that list, AddColCon attaches a column unconditionally, and ClearAll
 * empties both the grid and the list. The Change methods share one pattern: a permission check, an
 * optional text prompt and a server lookup. A single match is then used directly; otherwise a
 * modal picker's Ok event writes the id and full name back onto retailBillAction and its form
 * labels.
 */
using CarpaClient.Other;
using CarpaServer.Tc.Proxy;
using CarpaClient;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using GraspControls;
using SelneFen.Other;
using SelneFen;
using SelneFen.Common;
using CarpaClient.Bill.RetailBill;
using RetailBillAction = CarpaClient.Bill.RetailBill.RetailBillAction;
using CarpaClient.Common;

namespace CarpaClient.Bill.RetailBill
{
    // The rest of CarpaClient.Bill.RetailBill.RetailHelper (Bill/RetailBill/RetailHelper*.cs): its
    // constructor, proxies and the grid's column builders; retailBillAction stands in RetailHelper.CheckoutAndRounding.cs.
    public partial class RetailHelper
    {
        /// <summary>
        /// Server proxy used both to read the voucher column configuration and to look up member
        /// cards in ChangeVipCard.
        /// </summary>
        private CarpaServer.Bill.Proxy.BillWebServiceProxy proxy;
        private SnCodeSelectorServiceProxy snProxy;
        /// <summary>
        /// Lower-cased column names allowed by the server configuration. Add consults this list, so
        /// it must be filled by GetConfigColumnName first, and ClearAll empties it again.
        /// </summary>
        private IList<string> configColumnName = new List<string>();

        public RetailHelper(RetailBillAction pageAction)
        {
            // The page action is stored first because every grid lookup, prompt callback and state
            // write in this class goes through it.
            retailBillAction = pageAction;
            proxy = new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            snProxy = new SnCodeSelectorServiceProxy();
        }

        /// <summary>
        /// 从服务端获取配置列名
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="vchCode"></param>
        public void GetConfigColumnName(int vchType, int vchCode = 0)
        {
            IHashObject result = new HashObject();
            // The placeholder HashObject is replaced by the server result, whose "datatable" entry
            // is read as a list of rows that each carry a colname value.
            result = proxy.GetVchColConfig(vchType, vchCode);
            IList datatable = result["datatable"] as IList;
            for (int i = 0; i < datatable.Count; i++)
            {
                IHashObject item = datatable[i] as HashObject;
                // Names are lower-cased and appended without clearing the list first, so a second
                // call adds duplicates. A column's DataField must be lower-case to match: a
                // configured "Qty" becomes "qty", and Add then accepts only a column whose
                // DataField is exactly "qty".
                configColumnName.Add(item.GetValue("colname", string.Empty).ToLower());
            }
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="column">列</param>
        public void Add(Column column, string gridName = "Grid")
        {
            // The membership test is exact, case-sensitive string equality against the lower-cased
            // names. A column not in the configuration is skipped without any message, and nothing
            // is added at all until GetConfigColumnName has run.
            if (configColumnName.Contains(column.DataField))
            {
                // The grid is looked up on the form by name on every call, and a missing grid
                // raises an exception instead of being skipped.
                XWGrid grid = retailBillAction.Form.FindControl<XWGrid>(gridName);
                if (grid == null)
                {
                    throw new Exception("表格" + gridName + "保存在！");
                }
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// 添加所有的列
        /// </summary>
        /// <param name="column">列</param>
        public void AddColCon(Column column, string gridName = "Grid")
        {
            // Same lookup as Add but without the configuration filter, for columns that are added
            // regardless of the server's column list.
            XWGrid grid = retailBillAction.Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "保存在！");
            }
            grid.Columns.Add(column);
        }

        /// <summary>
        /// 清空所有列
        /// </summary>
        /// <param name="grid">表格</param>
        public void ClearAll(XWGrid grid, bool isRemoveXw = false)
        {
            // In the default mode every column is dropped, including base-info columns.
            if (!isRemoveXw)
            {
                grid.Columns.Clear();
            }
            else
            {
                DataGridColumnCollection columns = grid.Columns;
                // With isRemoveXw set, the loop walks from the last column downward so that
                // removals do not shift the indexes still to be visited. XWBaseInfoColumn entries
                // are kept, and the loop stops before index 0, so the first column stays in place
                // whatever its type.
                for (int i = columns.Count - 1; i > 0; i--)
                {
                    if (!(columns[i] is XWBaseInfoColumn))
                    {

                        grid.Columns.Remove(columns[i]);
                    }
                }
            }
            // The configured names are cleared in both modes, so GetConfigColumnName must be
            // called again before Add will accept any column.
            configColumnName.Clear();
        }

        /// <summary>
        /// 默认数字列
        /// </summary>
        /// <param name="caption">标题</param>
        /// <param name="datafield">字段名</param>
        /// <param name="summaryKind">统计类型</param>
        /// <param name="typeName">列的类型(字典中Field类型)</param>
        /// <param name="isVisible">是否可见</param>
        /// <param name="textAlign">文本对齐方式</param>
        /// <returns>列</returns>
        public Column NumberColumn(string caption, string datafield, ColumnSummaryKind summaryKind, string typeName, bool isVisible, System.Windows.HorizontalAlignment textAlign = HorizontalAlignment.Left, bool isReadOnly = true)
        {
            // Width is fixed at 100, the value range at ±1,000,000,000, and zero is displayed as
            // blank. Only caption, field, summary kind, type name, visibility, alignment and
            // read-only state vary per call.
            XWNumberColumn column = new XWNumberColumn()
            {
                Caption = caption,
                DataField = datafield,
                TextAlign = textAlign,
                SummaryKind = summaryKind,
                TypeName = typeName,
                Width = new DataGridLength(100),
                MaxValue = 1000000000m,
                MinValue = -1000000000m,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                DisplayEmptyForZero = true
            };
            return column;
        }

        /// <summary>
        /// 默认文本列
        /// </summary>
        /// <param name="caption">标题</param>
        /// <param name="datafield">字段名</param>
        /// <param name="isVisible">可见性</param>
        /// <param name="width">宽度</param>
        /// <returns>文本列</returns>
        public Column TextColumn(string caption, string datafield, bool isVisible, int width = 120, bool isReadOnly = true)
        {
            // Text cells are limited to 100 characters, and the width defaults to 120 unless the
            // caller passes another value.
            TextColumn column = new TextColumn();
            column.Caption = caption;
            column.DataField = datafield;
            column.Width = new DataGridLength(width);
            column.MaxLength = 100;
            column.IsReadOnly = isReadOnly;
            column.IsVisible = isVisible;
            return column;
        }

        /// <summary>
        /// 商品基础档案信息列
        /// </summary>
        /// <param name="displayFields">显示字段</param>
        /// <param name="disableFields">不显示字段</param>
        /// <param name="isReadOnly">是否只读</param>
        /// <returns>XW基础信息列</returns>
        public Column PtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "pusercode,pfullname,unit2", bool isReadOnly = true)
        {
            // Binds the ptypeid field to the ptype base-info lookup. By default pusercode,
            // pfullname and unit2 go into DisableFields, and OnlyExpandVisible is set, as in
            // KwtypeXWBaseInfoColumn.
            return new XWBaseInfoColumn()
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = displayFields,
                DisableFields = disableFields,
                IsReadOnly = isReadOnly,
                OnlyExpandVisible = true
            };
        }

        /// <summary>
        /// 往来单位仓库基础档案信息列
        /// </summary>
        /// <param name="displayFields">显示字段</param>
        /// <param name="disableFields">不显示字段</param>
        /// <param name="isReadOnly">是否只读</param>
        /// <returns>仓库基础信息列</returns>
        public Column KwtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "kwusercode,kwfullname", bool isReadOnly = true)
        {
            // Same shape as PtypeXWBaseInfoColumn, but for the kwtype lookup bound to kwtypeid,
            // with kwusercode and kwfullname disabled by default.
            return new XWBaseInfoColumn()
            {

                TypeName = "kwtype",
                DataField = "kwtypeid",
                DisplayFields = displayFields,
                DisableFields = disableFields,
                IsReadOnly = isReadOnly,
                OnlyExpandVisible = true
            };
        }

        /// <summary>
        /// Builds a GraspDetailCodeColumn bound to pgdetail by default. It is 180 wide, sorting is
        /// turned off and GridColumnNum is fixed at 5.
        /// </summary>
        public Column BillPGManCodeMangeColumn(string caption = "明细码", string datafield = "pgdetail", bool isVisible = true, bool isReadOnly = true)
        {
            Column column = new GraspDetailCodeColumn()
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(180),
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                GridColumnNum = 5,
                AllowSort = false
            };
            return column;
        }

        /// <summary>
        /// 电子条码处理
        /// </summary>
        /// <param name="barCode">电子条码</param>
        /// <param name="ptypeBar">电子条码中的商品条码</param>
        /// <param name="weight">重量</param>
        /// <param name="total">金额</param>
        /// <returns>是否是电子条码</returns>
        public bool DealElecBar(string barCode, out string ptypeBar, out decimal weight, out decimal total)
        {
            // The barcode is split by lengths read from SysData. The first BarIdent characters are
            // the identifier, the next PtypeBar characters are the product code, and the remaining
            // fields follow in the order BarPosType chooses.
            bool result = true;
            // AppUtilsClient.Substring is called with a start and a length, so every offset below
            // is the sum of the lengths of the fields before it.
            string identCode = AppUtilsClient.Substring(barCode, 0, SysData.BarIdent);
            ptypeBar = AppUtilsClient.Substring(barCode, SysData.BarIdent, SysData.PtypeBar);
            string strWeight = string.Empty;
            string strTotal = string.Empty;
            // Worked example with BarIdent 2, PtypeBar 5, SaleTotal 5 and PtypeWeight 5. Case 3
            // reads the total at offset 7 and the weight at offset 12; case 4 reads the weight at
            // offset 7 and the total at offset 12. Any other BarPosType leaves both strings empty.
            switch (SysData.BarPosType)
            {
                case 1: //金额
                    strWeight = "0";
                    strTotal = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar, SysData.SaleTotal);
                    break;
                case 2://重量
                    strWeight = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar, SysData.PtypeWeight);
                    strTotal = "0";
                    break;
                case 3: //总额+重量
                    strWeight = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar + SysData.SaleTotal, SysData.PtypeWeight);
                    strTotal = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar, SysData.SaleTotal);
                    break;
                case 4: //重量+总额
                    strWeight = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar, SysData.PtypeWeight);
                    strTotal = AppUtilsClient.Substring(barCode, SysData.BarIdent + SysData.PtypeBar + SysData.PtypeWeight, SysData.SaleTotal);
                    break;
            }
            // When parsing fails, decimal.TryParse sets the out value to 0, so an absent or
            // unparsable field yields 0. Weight digits are divided by 1000 before FormatQty, so
            // "01250" becomes 1.25.
            if (decimal.TryParse(strWeight, out weight))
            {
                weight = FormatData.FormatQty(weight / 1000);
            }
            // Total digits are divided by 100 before FormatTotal, so "00350" becomes 3.5.
            if (decimal.TryParse(strTotal, out total))
            {
                total = FormatData.FormatTotal(total / 100);
            }
            // The return value depends only on the identifier prefix. ptypeBar, weight and total
            // are filled even when the prefix differs from SysData.IdentCode, so callers must
            // check the result before using them.
            if (identCode != SysData.IdentCode)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 检查不正确清空单据头录入框
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="message">提示信息</param>
        public void CheckErrorClearText(bool condition, string message)
        {
            // Callers pass true to signal an error. The message box's callback resets the
            // key-press state, the input box and FGainFlag when the box invokes it, and
            // UIUtils.CheckError receives the same condition after the box is shown.
            if (condition)
            {
                GraspMessageBox.Show(message, () =>
                {
                    retailBillAction.IsKeyPress = false;
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    retailBillAction.Form.InputCode.Focus(true);
                    retailBillAction.FGainFlag = 0;
                });
                UIUtils.CheckError(condition);
            }
        }

        /// <summary>
        /// 更改往来单位
        /// </summary>
        public void ChangeBtype()
        {
            // The permission is checked before the prompt appears, and the negated Limit result
            // serves as the error condition.
            CheckErrorClearText(!LimitUtils.Limit((int)CarpaServer.Common.Proxy.SysmFunIDs.sysm_submit_btype, CarpaServer.Common.Proxy.OperatorLimit.Execute), "您没有“修改往来单位【查看执行】”权限！");
            GraspMessageBox.Prompt("请输入", "请输入往来单位", "", (typeid) =>
            {
                // A prompt reply of "false" is treated as cancel and only clears the input box.
                // "ok_null" is mapped to an empty query, and any other reply is used as the search
                // text.
                if (typeid == "false")
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    return;
                }
                else
                {
                    // Queries ltBtype entries in mode 2 for the current ktypeid and today's date;
                    // the matching list arrives in the callback.
                    retailBillAction.Service.GetSelectBaseInfo("ltBtype", 2, typeid == "ok_null" ? string.Empty : typeid, retailBillAction.ktypeid, FormatData.DateTimeToDate(DateTime.Now), 0, (IList list) =>
                    {
                        CheckErrorClearText(list == null || list.Count == 0, "没有查询到所要的信息。");
                        // A single match is applied directly, without opening a picker.
                        if (list.Count == 1)
                        {
                            IHashObject item = list[0] as IHashObject;
                            string _btypeid = item.GetValue("btypeid", string.Empty);
                            // The full name is read from the client base-info cache by id, not
                            // from the returned row.
                            string _bfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", _btypeid, "bfullname").ToString();
                            // CalcPromoAllSing runs only when the id actually changes, and only
                            // after btypeid is set, so the recalculation sees the new value.
                            // Picking the same unit again just refreshes the label and the name.
                            if (retailBillAction.btypeid != _btypeid)
                            {
                                retailBillAction.btypeid = _btypeid;
                                retailBillAction.CalcPromoAllSing();
                            }

                            retailBillAction.Form.lblBtype.Text = _bfullname;
                            retailBillAction.btypeid = _btypeid;
                            retailBillAction.bfullname = _bfullname;

                            return;
                        }
                        // For several matches, the same query is packed into param for the picker,
                        // and the list already fetched is handed over as well.
                        IHashObject param = new HashObject();
                        param["lttype"] = "ltBtype";
                        param["mode"] = 2;
                        param["qry"] = typeid == "ok_null" ? string.Empty : typeid;
                        param["ktypeid"] = retailBillAction.ktypeid;
                        param["date"] = FormatData.DateTimeToDate(DateTime.Now);
                        param["operatorid"] = UserInfo.UserID;
                        RetailSelectBaseinfoAction btypeAction = new RetailSelectBaseinfoAction();
                        btypeAction.PageParams["lttype"] = "ltBtype";
                        btypeAction.list = list;
                        btypeAction.PageParams["param"] = param;
                        btypeAction.retailForm = retailBillAction.Form;
                        btypeAction.ExecuteModal();
                        // The Ok handler repeats the single-match write-back, using the btypeid
                        // the picker places in ReturnData.
                        btypeAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                        {
                            IHashObject returnData = btypeAction.ReturnData;
                            string btypeid = returnData.GetValue("btypeid", string.Empty);
                            string bfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();
                            if (retailBillAction.btypeid != btypeid)
                            {
                                retailBillAction.btypeid = btypeid;
                                retailBillAction.CalcPromoAllSing();
                            }

                            retailBillAction.Form.lblBtype.Text = bfullname;
                            retailBillAction.btypeid = btypeid;
                            retailBillAction.bfullname = bfullname;
                        };
                    });
                }
            }, false, default(CharsKind));
        }

        /// <summary>
        /// 更改发货仓库
        /// </summary>
        public void ChangeKtype()
        {
            // Unlike ChangeBtype there is no prompt here; the ltKtype lookup runs at once with an
            // empty query.
            CheckErrorClearText(!LimitUtils.Limit((int)CarpaServer.Common.Proxy.SysmFunIDs.sysm_submit_ktype, CarpaServer.Common.Proxy.OperatorLimit.Execute), "您没有“修改发货仓库【查看执行】”权限！");
            retailBillAction.Service.GetSelectBaseInfo("ltKtype", 2, string.Empty, retailBillAction.ktypeid, FormatData.DateTimeToDate(DateTime.Now), 0, (IList list) =>
            {
                CheckErrorClearText(list == null || list.Count == 0, "没有查询到所要的信息。");
                if (list.Count == 1)
                {
                    IHashObject item = list[0] as IHashObject;
                    string _ktypeid = item.GetValue("ktypeid", string.Empty);
                    string kfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", _ktypeid, "kfullname").ToString();
                    if (retailBillAction.ktypeid != _ktypeid)
                    {
                        retailBillAction.ktypeid = _ktypeid;
                        retailBillAction.CalcPromoAllSing();
                    }

                    retailBillAction.Form.lblKtype.Text = kfullname;
                    retailBillAction.ktypeid = _ktypeid;
                    retailBillAction.kfullname = kfullname;

                    return;
                }
                IHashObject param = new HashObject();
                param["lttype"] = "ltKtype";
                param["mode"] = 2;
                param["qry"] = string.Empty;
                param["ktypeid"] = retailBillAction.ktypeid;
                param["date"] = FormatData.DateTimeToDate(DateTime.Now);
                param["operatorid"] = UserInfo.UserID;
                RetailSelectBaseinfoAction ktypeAction = new RetailSelectBaseinfoAction();
                ktypeAction.PageParams["lttype"] = "ltKtype";
                ktypeAction.PageParams["param"] = param;
                ktypeAction.retailForm = retailBillAction.Form;
                ktypeAction.list = list;
                ktypeAction.ExecuteModal();
                // On the picker path the input box is cleared right after the picker is opened.
                retailBillAction.Form.InputCode.Text = string.Empty;
                ktypeAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject returnData = ktypeAction.ReturnData;
                    string ktypeid = returnData.GetValue("ktypeid", string.Empty);
                    string kfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname").ToString();
                    // UIUtils.CheckError receives the IsKtypeUseSL result for the picked warehouse
                    // before ktypeid, the label or kfullname are touched.
                    UIUtils.CheckError(AppUtilsClient.IsKtypeUseSL(ktypeid) == 1, "不能使用货位仓库！");
                    // As in ChangeBtype, promotions are recalculated only on a real change of
                    // warehouse.
                    if (retailBillAction.ktypeid != ktypeid)
                    {
                        retailBillAction.ktypeid = ktypeid;
                        retailBillAction.CalcPromoAllSing();
                    }

                    retailBillAction.Form.lblKtype.Text = kfullname;
                    retailBillAction.ktypeid = ktypeid;
                    retailBillAction.kfullname = kfullname;
                };
            });
        }

        /// <summary>
        /// 更改营业员
        /// </summary>
        public void ChangeEtype()
        {
            CheckErrorClearText(!LimitUtils.Limit((int)CarpaServer.Common.Proxy.SysmFunIDs.sysm_submit_etype, CarpaServer.Common.Proxy.OperatorLimit.Execute), "您没有“修改营业员【查看执行】”权限！");
            GraspMessageBox.Prompt("请输入", "请输入营业员", "", (typeid) =>
            {
                // The input box is cleared before the reply is inspected, so it is emptied on
                // cancel as well as on a search.
                retailBillAction.Form.InputCode.Text = string.Empty;
                if (typeid == "false")
                {
                    return;
                }
                retailBillAction.Service.GetSelectBaseInfo("ltEtype", 2, typeid == "ok_null" ? string.Empty : typeid, retailBillAction.ktypeid, FormatData.DateTimeToDate(DateTime.Now), 0, (IList list) =>
                {
                    CheckErrorClearText(list == null || list.Count == 0, "没有查询到所要的信息。");
                    // A salesperson change writes only the label, efullname and etypeid. No
                    // promotion recalculation follows, unlike the unit and warehouse changes.
                    if (list.Count == 1)
                    {
                        IHashObject item = list[0] as IHashObject;
                        string _etypeid = item.GetValue("etypeid", string.Empty);
                        string _efullname = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", _etypeid, "efullname").ToString();

                        retailBillAction.Form.lblEtype.Text = _efullname;
                        retailBillAction.efullname = _efullname;
                        retailBillAction.etypeid = _etypeid;

                        return;
                    }
                    IHashObject param = new HashObject();
                    param["lttype"] = "ltEtype";
                    param["mode"] = 2;
                    param["qry"] = typeid == "ok_null" ? string.Empty : typeid;
                    param["ktypeid"] = retailBillAction.ktypeid;
                    param["date"] = FormatData.DateTimeToDate(DateTime.Now);
                    param["operatorid"] = UserInfo.UserID;
                    RetailSelectBaseinfoAction etypeAction = new RetailSelectBaseinfoAction();
                    etypeAction.PageParams["lttype"] = "ltEtype";
                    etypeAction.retailForm = retailBillAction.Form;
                    etypeAction.PageParams["param"] = param;
                    etypeAction.list = list;
                    etypeAction.ExecuteModal();
                    etypeAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                    {
                        IHashObject returnData = etypeAction.ReturnData;
                        string etypeid = returnData.GetValue("etypeid", string.Empty);
                        string efullname = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
                        retailBillAction.Form.lblEtype.Text = efullname;
                        retailBillAction.efullname = efullname;
                        retailBillAction.etypeid = etypeid;
                    };
                });
            }, false, default(CharsKind));
        }


        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenBoxMoney()
        {
            // The input box is cleared before the permission check, so it is emptied even when the
            // check fails.
            retailBillAction.Form.InputCode.Text = string.Empty;
            // The permission is checked with an extra argument 1, which OpenBoxMoneyNoWarn leaves
            // out.
            if (!LimitUtils.Limit((int)CarpaServer.Common.Proxy.SysmFunIDs.sysm_down_openbox, CarpaServer.Common.Proxy.OperatorLimit.Execute, 1))
            {
                return;
            }
            // The drawer is opened from the service callback. Any exception from the device
            // becomes the 打开钱箱失败 error instead of propagating.
            retailBillAction.Service.OpenBox(() =>
            {
                try
                {
                    retailBillAction.Form.Pos.OpenCashBox();
                }
                catch
                {
                    UIUtils.CheckError(true, "打开钱箱失败！");
                }
            });
        }

        /// <summary>
        /// 打开钱箱(不提示)
        /// </summary>
        public void OpenBoxMoneyNoWarn()
        {
            // Same steps as OpenBoxMoney, but the device is called directly without
            // Service.OpenBox, and Limit is called without the extra argument.
            retailBillAction.Form.InputCode.Text = string.Empty;
            if (!LimitUtils.Limit((int)CarpaServer.Common.Proxy.SysmFunIDs.sysm_down_openbox, CarpaServer.Common.Proxy.OperatorLimit.Execute))
            {
                return;
            }
            try
            {
                retailBillAction.Form.Pos.OpenCashBox();
            }
            catch
            {
                UIUtils.CheckError(true, "打开钱箱失败！");
            }
        }

        /// <summary>
        /// 更换会员
        /// </summary>
        public void ChangeVipCard()
        {
            // The grid is saved to a list once, and both scans below read that snapshot. The flags
            // they produce are captured by the prompt callback.
            IList gridData;
            bool hasCardId, HadData, ConfigDiscount;
            gridData = retailBillAction.Form.Grid.SaveData();
            hasCardId = false;
            HadData = false;
            ConfigDiscount = false;
            int i = 0;
            // HadData becomes true as soon as any row has a ptypeid, that is, once the bill holds
            // at least one product.
            for (; i < gridData.Count; i++)
            {
                IHashObject itm = gridData[i] as IHashObject;
                if (itm.GetValue("ptypeid", string.Empty) != string.Empty)
                {
                    HadData = true;
                    break;
                }
            }
            // hasCardId becomes true if any product row carries a vipcardid that is neither empty
            // nor "0". Rows without a ptypeid are ignored even when they hold a card id, so rows
            // {ptypeid "", vipcardid "5"} and {ptypeid "P1", vipcardid "0"} give false.
            for (i = 0; i < gridData.Count; i++)
            {
                IHashObject rowItem = gridData[i] as IHashObject;
                if (rowItem.GetValue("ptypeid", string.Empty) != string.Empty)
                {
                    string cardid = rowItem.GetValue("vipcardid", string.Empty);
                    if (! CustomString.Empty(cardid) && cardid != "0")
                    {
                        hasCardId = true;
                        break;
                    }
                }
            }
            // The discount column's visibility is handed to the card dialog as bConfigDiscount.
            ConfigDiscount = ClientBillUtils.GirdColumnIsVisible(retailBillAction.Form.Grid, "discount");
            // When nSaveCardID is positive, the first cash entry with the fixed atypeid below is
            // found, and a nonzero total on it blocks a new swipe. A null CashList is treated as
            // empty, so ttl stays 0 and the swipe is allowed.
            if (retailBillAction.nSaveCardID > 0)
            {
                decimal ttl = 0;
                IList cashList = retailBillAction.CashList ?? new List<IHashObject>();
                foreach (IHashObject cItm in cashList)
                {
                    if (cItm.GetValue("atypeid", string.Empty) == "0000200006")
                    {
                        ttl = cItm.GetValue("total", (decimal)0);
                        break;
                    }
                }
                CheckErrorClearText(ttl != 0, "已经使用了多账户结算，并且[会员储值]科目上有结算金额，不能重新刷卡！");
            }
            string szMsg1 = "会员卡录入";
            string szMsg2 = "请输入会员卡号，持卡人名称或电话";
            GraspMessageBox.Prompt(szMsg1, szMsg2, string.Empty, (szCard) =>
            {
                // Cancel clears the input box and returns focus to it.
                if (szCard == "false")
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    retailBillAction.Form.InputCode.Focus(true);

                    return;
                }
                IHashObject formParams = new HashObject();
                formParams["hasGridData"] = HadData;
                formParams["hasGridIdInGrid"] = hasCardId;
                formParams["bConfigDiscount"] = ConfigDiscount;
                VipCardSelectAction action = new VipCardSelectAction();
                action.TargetForm = retailBillAction.Form;
                action.FormParams = formParams;
                action.PageParams["vchtype"] = (int)retailBillAction.vchType;
                // "ok_null" again means an empty search, both in the page parameter and in the
                // lookup below.
                action.PageParams["vipcardselect"] = szCard == "ok_null" ? string.Empty : szCard;
                // Exactly one card found is applied straight through SetVipData. Zero or several
                // open the selection dialog modally, and closing that dialog returns focus to the
                // input box.
                proxy.GetVipCard(szCard == "ok_null" ? string.Empty : szCard, false, (list) =>
                {
                    if (list.Count == 1)
                    {
                        action.SetVipData(list[0] as IHashObject, false);
                    }
                    else
                    {
                        action.ExecuteModal();
                        action.Form.Closed += delegate(object sender, System.EventArgs e)
                        {
                            retailBillAction.Form.InputCode.Focus(true);
                        };
                    }
                });
            }, true, default(CharsKind));
        }
    }
}
