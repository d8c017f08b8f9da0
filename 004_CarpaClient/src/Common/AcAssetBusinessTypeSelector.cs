/*
 * Lets a bill page pick an asset business type, either by typing text and pressing Enter or
 * through a selector page. The chosen type id and full name are written into the page's
 * AssetBusinessTypeSelect edit. Both paths need a branch id from Pack.Subsite and send it with the
 * typed filter and the bill type as an int. Enter asks BillPublicServiceProxy for one match
 * directly. The button fills SelectorPageParams and names the gaml page; DoSelectorSelected later
 * reads the row that AcAssetBusinessTypeSelectorAction leaves in ReturnRowData. Pack must be set
 * before either path runs, since every handler dereferences it.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    public class AcAssetBusinessTypeSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public AcAssetBusinessTypeSelector()
        {
        }
        /// <summary>
        /// 执行输入匹配资产业务类型
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Empty text sends no lookup, and the handler returns with e untouched.
            if (OwningEdit.Text == "")
                return;

            //检查分支机构
            string stypeid = (Pack.Subsite.Value ?? "").ToString();
            // The branch id was read with ?? "", so a null Subsite value and an empty one both
            // fail this check.
            UIUtils.CheckError(string.IsNullOrEmpty(stypeid), "请选择分支机构!");

            HashObject param = new HashObject();
            param["filter"] = OwningEdit.Text;
            param["stypeid"] = stypeid;
            param["billtype"] = (int)Pack.BillType;// 单据类型，易月份使用到。

            // Asks the server for the single type matching the typed text under this branch and
            // bill type; a null result is treated as no match.
            IHashObject hr = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetAcAssetBusinessTypeIdentity(param);
            if (hr == null)
            {
                UIUtils.CheckAlert(true, "系统没有该资产卡或者该资产卡不在您权限范围内！");
                // On no match, Cancel with FocusNext false keeps focus in this edit so the text
                // can be retyped.
                e.FocusNext = false;
                e.Cancel = true;
            }
            else
            {
                // A result carrying an identity key ends the handler here without filling the edit
                // or touching e.
                if (hr.ContainsKey("identity"))
                    return;
                SetSelectorEdit(Pack.AssetBusinessTypeSelect, hr.GetValue<string>("typeid"), hr.GetValue<string>("fullname"));
                e.Cancel = true;
                e.FocusNext = true;
            }
        }

        /// <summary>
        /// 点击帮助按钮：选择资产业务类型
        /// </summary>
        protected override void DoButtonClick()
        {
            //检查分支机构
            string stypeid = (Pack.Subsite.Value ?? "").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(stypeid), "请选择分支机构!");

            SelectorEdit sEdit = OwningEdit;

            //如果是通过回车按钮进入到单据选择时，要将当前文本框的内容传入单据选择界面
            string sFilter = string.Empty;
            // Text is passed on only when the edit was entered with Enter and its text was
            // changed; otherwise the page opens with an empty filter.
            if (sEdit.IsEnterPressed && sEdit.IsTextChanged)
            {
                sFilter = sEdit.Text;
            }
            else
            {
                sFilter = "";
            }

            // 构造参数。
            HashObject param = new HashObject();
            param["datafield"] = OwningEdit.DataField;
            param["filter"] = sFilter;
            // The filter is sent twice, under "filter" and under the edit's own DataField name.
            param[OwningEdit.DataField] = sFilter;
            param["stypeid"] = stypeid;
            param["billtype"] = (int)Pack.BillType;

            param.CopyTo(sEdit.SelectorPageParams);
            sEdit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/AcAssetBusinessTypeSelector.gaml";
        }

        /// <summary>
        /// 选择资产业务类型后回填
        /// </summary>
        /// <param name="e"></param>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            AcAssetBusinessTypeSelectorAction action = (e.Form.Action as AcAssetBusinessTypeSelectorAction);
            IHashObject row = action.ReturnRowData;
            // With no row from the action, an empty HashObject stands in, so SetSelectorEdit gets
            // whatever an empty row yields for typeid and fullname.
            if (row == null)
            {
                row = new HashObject();
            }
            SetSelectorEdit(Pack.AssetBusinessTypeSelect, row.GetValue<string>("typeid"), row.GetValue<string>("fullname"));
            return null;
        }
    }
}
