/*
 * Gives a grid cell editor a two-way lookup: typing and pressing Enter tries a server quick query,
 * while the button and selector page give a manual pick. SetSelectorParams builds the request from
 * the editor's TypeName and the owning form's MoneyBillAction bill. It caches that bill and points
 * the editor at ReportSelectorV.gaml only when every check passes. Both a single quick-query hit
 * and a row picked in the selector page are written back through the bill's
 * GridSelector_ReturnSel. _IsEnterFire links an Enter press to the filter text sent and is cleared
 * once a value is returned or nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Selector.Proxy;
using Galbenia.Windows;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 通用录数据控制界面的编辑明细的木字段的输入回车选择器输入
    /// </summary>
    public class VchAtypeSelector : XWSelector
    {
        /// <summary>
        /// Used only by DoQuikQueryInfo for the quick lookup.
        /// </summary>
        private ReportSelectorVServiceProxy _SelectorService = new ReportSelectorVServiceProxy();
        //允许快速查询回车自动输入代码返回
        private  bool _IsQuickQuery = true;
        /// <summary>
        /// While set, SetSelectorParams sends the typed text as the filter if the editor text was
        /// changed.
        /// </summary>
        private bool _IsEnterFire = false;
        /// <summary>
        /// "1" when TypeName starts with V or v, else "0".
        /// </summary>
        private string _IsVch = "0";
        private string _SingelMore = "S";
        /// <summary>
        /// Set in SetSelectorParams; DoQuikQueryInfo and DoSelectorSelected read it, so parameters
        /// must be built first.
        /// </summary>
        private MoneyBillAction _BillAction;

        protected bool SetSelectorParams()
        {
            // Cleared first so that any false return leaves no selector page set; the page path is
            // assigned only at the end. TypeName needs at least two characters or Substring
            // throws. Example: "vM" gives isvch "1" and singelmore "M", while "VX" returns false.
            OwningEdit.SelectorPage = "";
            OwningEdit.SelectorPageParams["typeflag"] = "A";
            _IsVch = OwningEdit.TypeName.Substring(0, 1).ToUpper()=="V"? "1" : "0";
            _SingelMore = OwningEdit.TypeName.Substring(1, 1).ToUpper();
            if ( _SingelMore != "S" && _SingelMore != "M")
                return false;
            OwningEdit.SelectorPageParams["isvch"] = _IsVch;
            OwningEdit.SelectorPageParams["singelmore"] = _SingelMore;
            // A button click with no pending Enter, or unedited text, sends an empty filter.
            OwningEdit.SelectorPageParams["filter"] = _IsEnterFire && OwningEdit.IsTextChanged ? OwningEdit.Text : "";
            // The cast throws InvalidCastException if the grid's form action is not a
            // MoneyBillAction.
            _BillAction=(MoneyBillAction)OwningGrid.Form.Action;
            // The bill receives the parameter table and can veto the lookup by returning false.
            if (!_BillAction._Bill.GridSelector_SetParams(OwningEdit.SelectorPageParams))
                return false;
            OwningEdit.SelectorPage = "~/Selector/ReportSelectorV.gaml";
            return true;
        }
        
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            IHashObject CurrentData = OwningGrid.SelectedRowData;
            string sBaseInfo = "";
            if (CurrentData != null)
                sBaseInfo = CurrentData.GetValue<string>(OwningColumn.DataField);
            // Non-empty text equal to the row's bound field value means nothing changed, so Enter
            // is cancelled without any query.
            if (OwningEdit.Text != "" && OwningEdit.Text == sBaseInfo)    //供应商不该变，目标人无变化时退出
            {
                e.Cancel = true;
                return;
            }
            //焦点管理，不移动焦点，需要双击才能调出窗口进行选择
            e.FocusNext = false;
            _IsEnterFire = true;
            // Invalid TypeName or a bill veto cancels the Enter press.
            if (!SetSelectorParams())
            {
                e.Cancel = true;
                return;
            }
            //快速查询基础信息并选择后返回
            DoQuikQueryInfo(e);
        }

        /// <summary>
        /// Acts only on a result count of 1 or 0. Any other count leaves the event uncancelled and
        /// _IsEnterFire still set.
        /// </summary>
        protected void DoQuikQueryInfo(EnterPressEventArgs e)
        {
            if (OwningEdit.Text == "")  //没有内容返回
                return;

            if (!_IsQuickQuery)         //禁止快速查询
                return;

            var param =OwningEdit.SelectorPageParams;

            var returnInfo = _SelectorService.QuickQueryBaseInfo(param);

            if (returnInfo.GetValue<int>("returndatacount") == 1)
            {
                var lstReturn = (IList)returnInfo["returndata"];

                // The value returned is taken from the first row, under the field name the server
                // reports in returndatafield.
                _BillAction._Bill.GridSelector_ReturnSel(OwningEdit, ((IHashObject)lstReturn[0]).GetValue<string>(returnInfo["returndatafield"].ToString()));
                _IsEnterFire = false;
                e.Cancel = true;
            }
            else if (returnInfo.GetValue<int>("returndatacount") == 0)
                _IsEnterFire = false;
            //不提示直接弹出选择器
        }
        /// <summary>
        /// Only prepares parameters; on failure SelectorPage stays empty.
        /// </summary>
        protected override void DoButtonClick()
        {
            if (!SetSelectorParams())
            {
                return;
            }
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            //焦点管理
            e.FocusNext = false;
            // The picked row's typeid is written through the bill, and null is returned.
            var returnSelInfo = e.Form.SaveData();
            string sBaseInfo = returnSelInfo["typeid"].ToString();

            _BillAction._Bill.GridSelector_ReturnSel(OwningEdit, sBaseInfo);
            _IsEnterFire = false;
            return null;
        }
    }
}
