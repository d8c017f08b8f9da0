/*
 * Selector for report type codes with two entry paths: the button, which fills the selector page
 * parameters before the base dialog opens, and Enter, which looks the typed text up directly. On
 * button click "isservice" comes from isShowServiceGoods and "iscombination" is set to 0 or 1 from
 * the form title, the form's action type and bill-type page parameters. On Enter a service type
 * code is resolved from the edit's type name, adjusted by Params, grid name and verifyid, and one
 * of several proxy query methods is chosen. A single match is normally written into the edit. For
 * gold bill types it goes into the grid's selected row, but only after GetCheck has compared it
 * with rows already in the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;

using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    /// <summary>
    /// 报表类别代码选择器
    /// </summary>
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class ReportTypeSelector : ReportSelector
    {
        #region 覆盖基类方法

        /// <summary>
        /// 获取需要缓存的额外数据
        /// </summary>
        /// <returns></returns>
        public override IHashObject RequireData()
        {
            // Null tells the base selector there is no extra data to cache.
            return null;
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        protected override void DoButtonClick()
        {
            // SelectorPageParams is used as an IDictionary<string, object> throughout, so it must
            // be one for these writes to work.
            XWSelectorEdit edit = OwningEdit;
            (edit.SelectorPageParams as IDictionary<string, object>)["isservice"] = isShowServiceGoods();
            // A title containing "组合品" sets 1 first. Otherwise the value is 0 unless the action is
            // an OldBillAction whose currentBillType is AttemperBill. The checks after this chain
            // can only raise the value to 1, never reset it to 0.
            if (Form.Title != null && Form.Title.ToString().Contains("组合品"))
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;//是否包含里面的组合子商品1显示0不显示
            }
            else if (this.OwningEdit.Form.Action is OldBillAction == false ||
                (((OldBillAction)OwningEdit.Form.Action).PageParams.GetValue<BillType?>("currentBillType") != BillType.AttemperBill))
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 0;
            }
            else
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;
            }
            // In invoice selection, a hidden Ntype field whose value prints as "162" turns
            // iscombination on.
            if (OwningEdit.Form.Action is InvoiceSelectBillAction)
            {
                HiddenField typeField = Form.FindControl<HiddenField>("Ntype") as HiddenField;
                if (typeField != null && typeField.Value != null)
                {
                    if (typeField.Value.ToString() == "162")
                    {
                        (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;
                    }
                }
            }
            if (OwningEdit.Form.Action is CarpaClient.PriceProtect.RemotePriceEditAction)
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;
            }
            // For these two actions a billtype page parameter of 313, 12 or 46 turns iscombination
            // on. Other billtype values leave the earlier result.
            if (OwningEdit.Form.Action is CarpaClient.QP.Vch.SelectHistoryOrderBillAction || OwningEdit.Form.Action is CarpaClient.QP.Stat.StatHisSaleInfoAction)
            {
                if (OwningEdit.Form.Action.PageParams.GetValue<int>("billtype") == 313 || OwningEdit.Form.Action.PageParams.GetValue<int>("billtype") == 12 || OwningEdit.Form.Action.PageParams.GetValue<int>("billtype") == 46)
                {
                    (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;
                }
            }
            if (OwningEdit.Form.Action is CarpaClient.Nvip.VipSpXxSetInputAction )
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["iscombination"] = 1;
            }
            // The base click runs last so the dialog opens with the parameters set above.
            base.DoButtonClick();
        }
        #endregion

        #region 回车选择数据
        /// <summary>
        /// Proxy shared by every Enter lookup of this selector.
        /// </summary>
        CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy();
        /// <summary>
        /// 回车选择数据
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // For the "vipaccount" type when SysData.IfSType is set, CheckError is given the
            // message when the Subsite edit is missing, its value is null or its value prints
            // empty. The short-circuit keeps a missing edit from being dereferenced.
            if (this.OwningEdit.TypeName.ToString() == "vipaccount" && SysData.IfSType)
            {
                XWSelectorEdit stypeIdEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite");
                UIUtils.CheckError(!(stypeIdEdit != null && stypeIdEdit.Value != null) || string.IsNullOrEmpty(stypeIdEdit.Value.ToString()), "请先选择分支机构！");
            }
            // The base Enter handling runs only after the check above.
            base.DoEnterPress(e);
            XWSelectorEdit edit = OwningEdit;
            string tempType = ExactMatch.substringMethod(OwningEdit.TypeName.ToString().ToLower());
            // Unmapped type names fall back to "99999999".
            string type = ExactMatch.initialDic().ContainsKey(tempType) ? ExactMatch.dic[tempType].ToString() : "99999999";
            //判断是否为审核时业务员查询当前报表的客户信息
            type = type == "11" && edit.Params != null && (edit.Params.ToString().Replace(" ", "").Trim().ToLower().Equals("durl=auxiliaryaccountinput.gaml") || edit.Params.ToString().Replace(" ", "").Trim().ToLower().Equals("durl=acbalancestypeitem.gaml")) && (tempType == "rmstype" || tempType == "rsstype" || tempType == "rtstype") ? "30" : type;
            // The switch compares the raw TypeName, not the lower-cased one, and overrides the
            // type by the owning grid's name. Grid names not listed keep the earlier type.
            switch (OwningEdit.TypeName)
            {
                case "posinfo":
                    // This reads OwningGrid.Name, so a posinfo edit is expected to sit in a grid.
                    if (OwningGrid.Name == "gridE")
                        type = "3";
                    else if (OwningGrid.Name == "gridO")
                        type = "32";
                    else if (OwningGrid.Name == "gridA")
                        type = "35";
                    else if (OwningGrid.Name == "gridP")
                        type = "1";
                    else if (OwningGrid.Name == "gridB")
                        type = "21";
                    break;
                case "couponinfo":
                    if (OwningGrid.Name == "stypeTab")
                        type = "11";
                    else
                        type = "1";
                    break;
                default:
                    break;
            }
            // Page parameters parsed from the edit's Params supply verifyid here and showstopk
            // further down.
            IHashObject pageParams = XWSelectorEdit.ParseParams(edit.Params);
            string verifyId = "";
            // The branches are tried in order. For type "30" with innerstypesaleralation 1,
            // verifyId comes from the stypeid in the form's saved data. Otherwise a non-empty
            // verifyid parameter is used and the type becomes "31". Otherwise type "1" with
            // non-empty Params returns with no lookup. Example: type "30", setting 0, verifyid "A"
            // gives verifyId "A" and type "31".
            if (type.Equals("30") && SysData.innerstypesaleralation == 1)
            {
                var hash = Form.SaveData();
                verifyId = hash.GetValue<string>("stypeid", "");
            }
            else if (!string.IsNullOrEmpty(pageParams.GetValue<string>("verifyid", "")))
            {
                verifyId = pageParams.GetValue<string>("verifyid", "");
                type = "31";
            }
            else if (type == "1" && edit.Params != null && !string.IsNullOrEmpty(edit.Params.ToString()))
            {
                return;
            }
            // Starts as an empty HashObject; the lookup branches below replace it with the service
            // result, or with null when the text is empty.
            IHashObject data = new HashObject();
            if(type == "4"){
                // Type "4" has its own query, with showstopk defaulting to "1" when the parameter
                // is absent.
                data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfoForK(type, edit.Text,pageParams.GetValue<string>("showstopk", "1"));
            }else{
            // Inside a grid, the form's hidden BillType field decides which query method is used.
            if (OwningGrid != null)
            {
                HiddenField billTypeField = (HiddenField)((DataGrid)(OwningGrid)).Form.FindControl("BillType");
                if (billTypeField != null)
                {
                    // The three gold bill types use the NewTC query and write the match into the
                    // grid's selected row, returning before the edit write-back at the end.
                    if (((object)billTypeField.Value) != null)
                        if (((BillType)(object)billTypeField.Value == BillType.GoldBill) || ((BillType)(object)billTypeField.Value == BillType.GroupGoldBill) || ((BillType)(object)billTypeField.Value == BillType.GoldInventoryTransfer))
                        {
                            data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfoForVoucherbillByNewTC(type, edit.Text, verifyId);
                            if (data != null)
                            {
                                if (edit.Selector.OwningGrid.SelectedRowData != null)
                                {
                                    // When the match has the same typeid as the selected row there
                                    // is nothing to change, so Enter is just marked handled.
                                    if (edit.Selector.OwningGrid.SelectedRowData.GetValue<string>("typeid", "") == data.GetValue<string>("typeid", ""))
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    else
                                    {
                                        // A result of 1 means GetCheck has already shown its alert
                                        // and set e; the row is left untouched.
                                        if (GetCheck(data, type, e) == 1)
                                        {
                                            return;
                                        }
                                        //提成人的时候提成金额类型必填
                                        if (edit.Selector.OwningGrid.DataField == "tcptypelist")
                                        {
                                            HiddenField Etypeobj = (HiddenField)edit.Selector.OwningGrid.Form.FindControl("Etypeobj");
                                            if (Etypeobj != null)
                                            {
                                                if (Etypeobj.Value == null)
                                                {
                                                    UIUtils.CheckAlert(true, "请先选择对应的提成人否则填写的商品设置无效！");
                                                    edit.Selector.OwningGrid.Clear();
                                                    e.FocusNext = false;
                                                    return;
                                                }
                                            }
                                        }
                                        // The match replaces the selected row's data. Returning
                                        // here skips the edit write-back below.
                                        edit.Selector.OwningGrid.ModifySelectedRowData(data);
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    // With no selected row, the same checks run before the match
                                    // is written through ModifySelectedRowData.
                                    if (GetCheck(data, type, e) == 1)
                                    {
                                        return;
                                    }
                                    //提成人的时候提成金额类型必填
                                    if (edit.Selector.OwningGrid.DataField == "tcptypelist")
                                    {
                                        HiddenField Etypeobj = (HiddenField)edit.Selector.OwningGrid.Form.FindControl("Etypeobj");
                                        if (Etypeobj != null)
                                        {
                                            if (Etypeobj.Value == null)
                                            {
                                                UIUtils.CheckAlert(true, "请先选择对应的提成人否则填写的商品设置无效！");
                                                edit.Selector.OwningGrid.Clear();
                                                e.FocusNext = false;
                                                return;
                                            }
                                        }
                                    }
                                    edit.Selector.OwningGrid.ModifySelectedRowData(data);
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Other bill types use the ordinary voucher query and fall through to
                            // the edit write-back.
                            data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfoForVoucherbill(type, edit.Text, verifyId);
                        }
                }
                else
                {
                    // A grid form without a BillType field also uses the ordinary voucher query.
                    data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfoForVoucherbill(type, edit.Text, verifyId);
                }
            }
            else
            {
                // Outside a grid skipfinish is "1", except for the three listed actions, which
                // send "0" with the isShowServiceGoods code.
                string skipfinish = "1";
                if (OwningEdit.Form.Action is CarpaClient.QP.Stat.HistoryBjKcXjAction 
                    || OwningEdit.Form.Action is CarpaClient.QP.Stat.StatVkInfoAction 
                    || OwningEdit.Form.Action is StockDistributeAction)
                {
                   skipfinish = "0";
                }

                data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfoForVoucherbillService(type, edit.Text, isShowServiceGoods(), skipfinish, verifyId) ;
            }
            }

            // A match fills the data controller's display field and the edit's Value and Text,
            // then marks Enter handled.
            if (data != null)
            {
                Form.DataController.SetValue(OwningEdit.DisplayField, data["fullname"].ToString());
                edit.Value = data["typeid"].ToString();
                edit.Text = data["fullname"].ToString();
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Validates a looked-up item against the rows already saved in the owning grid. It returns
        /// 1 after an alert, with e.FocusNext false and e.Cancel true, and returns 0 to accept.
        /// Rules depend on the type code, and TcModes is consulted only for the duplicate test on
        /// type "99".
        /// </summary>
        private int GetCheck(Carpa.Collections.IHashObject data, string type,EnterPressEventArgs e)
        {
            //提成方式
            DropDownEdit obj = (DropDownEdit)OwningGrid.Form.FindControl("TcModes");
            //商品提成基础项目
            if (type == "1")
            {
                // For type "1" with TcBase "5" or "6", the result must hold a "list" of exactly
                // one entry whose typeid is "00000". Otherwise it is rejected, so the list must be
                // present and non-empty here.
                DropDownEdit TcBase = (DropDownEdit)OwningGrid.Form.FindControl("TcBase");
                if (TcBase != null)
                    if ((TcBase.Value).ToString() == "5" || (TcBase.Value).ToString() == "6")
                    {
                        var ls = data.GetValue<IList>("list");
                        if (ls.Count > 1)
                        {
                            UIUtils.CheckAlert(true, "【提成基准=回款额(本位币)或者维修费】时，【商品明细】页签下商品信息只能全选！");
                            e.FocusNext = false;
                            e.Cancel = true;
                            return 1;
                        }
                        if (((Carpa.Collections.IHashObject)ls[0]).GetValue<string>("typeid", "") != "00000")
                        {
                            UIUtils.CheckAlert(true, "【提成基准=回款额(本位币)或者维修费】时，【商品明细】页签下商品信息只能全选！");
                            e.FocusNext = false;
                            e.Cancel = true;
                            return 1;
                        }
                        
                    }
            }
            // typeids of saved rows are joined as ",id1,id2," so Contains(",x,") matches whole
            // ids. For example, rows 00001 and 00002 give ",00001,00002,", and a search for
            // ",0000," finds nothing.
            var saveGrid = OwningGrid.SaveData();//本grid已选的数据
            string types = ",";
            if (saveGrid != null && saveGrid.Count > 0)
            {
                foreach (Carpa.Collections.IHashObject obg in saveGrid)
                {
                    var hasg = obg as Carpa.Collections.IHashObject;
                    if (hasg == null)
                        continue;
                    types += hasg.GetValue<string>("typeid", "") + ",";
                }
            }

            var nn = data.Clone();
             // isAttemper only switches the super-user alert to the shorter wording.
             bool isAttemper = false;
             HiddenField billTypeField = (HiddenField)((DataGrid)(OwningGrid)).Form.FindControl("BillType");
             if (billTypeField != null)
             {
                 if (((object)billTypeField.Value) != null)
                     if ((BillType)(object)billTypeField.Value == BillType.GoldInventoryTransfer)
                         isAttemper = true;
             }
             // For GoldInventoryTransfer, any item with sonnum above 0 is rejected whatever the
             // type. For other bills, only types "3" and "1" are rejected.
             if ((BillType)(object)billTypeField.Value == BillType.GoldInventoryTransfer) { 
                if (nn.GetValue<int>("sonnum") > 0)
                {
                        UIUtils.CheckAlert(true, "不能选择大类！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                }
             else { 
                if (type == "3" || type == "1")
                {   
                    if (nn.GetValue<int>("sonnum") > 0)
                    {
                        UIUtils.CheckAlert(true, "不能选择大类！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                }
        }

            // Checks that need each saved row. The typeid "00001" test for type "3" inside this
            // loop runs only when the grid has rows.
            foreach (Carpa.Collections.IHashObject obj1 in saveGrid)
            {
                var hasteGrid = obj1 as Carpa.Collections.IHashObject;
                if (hasteGrid == null)
                    continue;
                if (type == "3")
                {   if (nn.GetValue<string>("typeid") == "00001")
                    {
                        if (!isAttemper) 
                        UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人不能选择超级用户！");
                        else
                        UIUtils.CheckAlert(true, "不能选择超级用户！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                }
                // The row is a descendant of the candidate when its typeid is longer and its parid
                // starts with the candidate's typeid. Example: candidate 00002 and row 0000200001
                // with parid 00002 reject types "3" and "1".
                if (hasteGrid.GetValue<string>("typeid", "").Length > nn.GetValue<string>("typeid", "").Length && hasteGrid.GetValue<string>("parid", "").StartsWith(nn.GetValue<string>("typeid", "")))//末级
                {
                    if (type == "3")
                    {   UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                     }
                    if (type == "1") {
                        UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                }
                // Candidate "00000" is rejected for types "3", "1" and "99" when any named row
                // holds a different typeid.
                if (nn.GetValue<string>("typeid") == "00000" && hasteGrid.GetValue<string>("fullname", "").Length > 0 && nn.GetValue<string>("typeid") != hasteGrid.GetValue<string>("typeid"))//全部
                {
                    if (type == "3")
                    {   UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                     }
                    if (type == "1") {
                        UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                    if (type == "99")//新增
                    {
                        UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "为父节点请先清空其子节点！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return 1;
                    }
                }
            }
            // Repeated after the loop so the typeid "00001" test for type "3" also applies when
            // the grid is empty.
            if (type == "3")
                if (nn.GetValue<string>("typeid", "") == "00001")
                {
                    if (!isAttemper)
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人不能选择超级用户！");
                    else
                    UIUtils.CheckAlert(true, "不能选择超级用户！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
            // An exact duplicate rejects types "1" and "3". Type "99" is rejected only when the
            // TcModes value is not "2", so TcModes must exist for that case.
            if (types.Contains(string.Format(",{0},", nn.GetValue<string>("typeid", ""))))//已存在
            {
                if (type == "1")
                {
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "商品已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
                else if (type == "3")
                {
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
                else if (type == "99" && (obj.Value).ToString() != "2")//新增只允许累加
                {
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
            }
            // The candidate's parent is already in the grid. For type "99", rejection happens when
            // the grid's only id is "00000", or when it has several ids, one contains "00000", and
            // the candidate is not "00000".
            if (types.Contains(string.Format(",{0},", nn.GetValue<string>("parid", ""))))//已存在
            {
                if (type == "1")
                {
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "商品的父节点已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
                if (type == "3")
                {
                    UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人的父节点已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return 1;
                }
                if (type == "99")//新增
                {
                    if (types.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length == 1)
                    {
                        if (types.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] == "00000")
                        {
                            UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "的父节点已经存在！");
                            e.FocusNext = false;
                            e.Cancel = true;
                            return 1;
                        } 
                    }
                    else
                    {
                        if (nn.GetValue<string>("typeid") != "00000" && types.Contains("00000"))
                        {
                            UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "的父节点已经存在！");
                            e.FocusNext = false;
                            e.Cancel = true;
                            return 1;
                        }
                    }
                }
            }
            // This Contains has no surrounding commas, so it is a substring test over all saved
            // ids.
            if (type == "3" && types.Contains("00000"))
            {
                UIUtils.CheckAlert(true, nn.GetValue<string>("fullname") + "提成人的父节点已经存在！");
                e.FocusNext = false;
                e.Cancel = true;
                return 1;
            }
            // No rule matched, so the item is accepted.
            return 0;
        }

        /// <summary>
        /// 是否显示大类，统一管理。
        /// 1显示，2不显示
        /// </summary>
        /// <returns></returns>
        private string isShowServiceGoods()
        {
            // Returns the code sent as "isservice" to the selector and the service query: "0" by
            // default, "2" when ptypeproperty is "1", and "1" for the listed actions.
            XWSelectorEdit edit = OwningEdit;
            string issevice = "0";
            //查询商品时判断单据类型
            if (Form.FindControl("BillCode") == null)
            {
                DropDownEdit ptypeproperty = edit.Form.FindControl<DropDownEdit>("ptypeproperty");
                if (ptypeproperty != null)
                {
                    if (ptypeproperty.Value.ToString() == "2")
                        issevice = "0";
                    else if (ptypeproperty.Value.ToString() == "1")//服务品
                        issevice = "2";
                }
                else
                    issevice = "0";
                // Most listed actions qualify only when AppBillUtils.isShowServiceGoods accepts
                // the bill type from page parameters, read as oldbilltype for LoadOrderBillAction.
                // Missing values default to 0. A few actions qualify on type alone.
                if ((OwningEdit.Form.Action is CarpaClient.QP.Vch.SelectHistoryOrderBillAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("billtype", 0))) ||
                    (OwningEdit.Form.Action is CarpaClient.QP.Stat.StatHisSaleInfoAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("billtype", 0))) ||
                    (OwningEdit.Form.Action is LoadOrderBillAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("oldbilltype", 0))) ||
                    OwningEdit.Form.Action is CarpaClient.QP.Repair.CentChangeInputAction ||
                    (OwningEdit.Form.Action is CarpaClient.QP.Stat.HistoryBjKcXjAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("billtype", 0))) ||
                    (OwningEdit.Form.Action is CarpaClient.QP.Vch.BuyPriceAnalysisAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("billtype", 0))) ||
                    (OwningEdit.Form.Action is CarpaClient.QP.Stat.StatVkInfoAction && SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)Form.Action.PageParams.GetValue<int>("billtype", 0))) ||
                    (OwningEdit.Form.Action is OldBillAction && ((OldBillAction)OwningEdit.Form.Action).PageParams.GetValue<BillType?>("currentBillType") == BillType.AttemperBill) ||
                    ( OwningEdit.Form.Action  is PosInfoEditAction)  ||
                    OwningEdit.Form.Action is CarpaClient.Nvip.VipSpXxSetInputAction

                    )
                {
                    issevice = "1";
                }
            }
            else
            {
                // With a BillCode control the value starts at "0", and only the invoice check
                // below can turn it into "1".
                var billTypeField = Form.FindControl<HiddenField>("BillType");
                if (billTypeField != null)
                {
                    if (((object)billTypeField.Value) != null)
                        if (SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)billTypeField.Value) == false)
                        {
                            issevice = "0";
                        }
                }

                if (OwningEdit.Form.Action is InvoiceSelectBillAction)
                {
                    //单据类型：199采购发票,200采购退货发票,223赠送发票,272采购返利发票,248采购拒）收拒付单,249采购拒付单,213销售发票,214销售退货发票,243销售返利发票,247销售拒付单,276销售免单发票,277免单发票
                    HiddenField ntypeFiled = Form.FindControl<HiddenField>("Ntype") as HiddenField;
                    if (ntypeFiled != null && ntypeFiled.Value != null)
                    {
                        // A Ntype value that does not parse as an int leaves the result unchanged.
                        int i = 0;
                        if (int.TryParse(ntypeFiled.Value.ToString(), out i))
                        {
                            if (SelneFen.Vch.AppBillUtils.isShowServiceGoods((BillType)i))
                            {
                                issevice = "1";
                            }
                        }
                    }
                }   
            }
            return issevice;
        }
    }
}
