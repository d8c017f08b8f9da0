/*
 * Fills in a selector edit box for price tables. Before the popup opens, Init decides the branch
 * filter (stypeid) and passes the typed code on. On Enter with changed text, it first tries a
 * fuzzy match through PriceTableSelectorServiceProxy. A match fills the box directly; otherwise
 * the popup path is prepared. A choice made in the popup is read back from
 * PriceTableSelectorAction.ReturnData into the edit's Value and Text.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;
using CarpaClient.Common;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 扩展标准辅助编辑框：价格单选择器
    /// </summary>
    public class PriceTableSelector : BaseTypeSelector
    {
        #region 扩展标准控件方法：重写选择页面、添加按键事件

        public PriceTableSelector() : base() { }

        /// <summary>
        /// 选择窗口打开前操作：传递复合查询参数
        /// </summary>
        public void Init(object sender, EventArgs e)
        {
            var edit = OwningEdit;
            var shUserCode = "";

            // The typed text is passed as a code filter only when Enter was pressed on changed
            // text; a button click sends an empty code.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                shUserCode = edit.Text;
            }
            else
            {
                shUserCode = "";
            }

            // On the ComplexRuleForPrice form, UIUtils.CheckError is given the case where no
            // branch (Subsite) is chosen and the product is not V3.
            if (edit.Form.Url == "Vch/ComplexRuleForPrice.gaml")
            {
                // 填写出错信息 
                UIUtils.CheckError(
                    AppUtilsClient.produceName != "V3" && string.IsNullOrEmpty(GetSubsiteValue(edit)),
                    "请先选择分支机构！");
            }

            // Later assignments override earlier ones: the Subsite value is used first, V3 forces
            // "00001", and an edit whose Params mention stypeid clears it and sets isall to "1"
            // instead. For example, under V3 with such Params, the final result is stypeid "" and
            // isall "1".
            edit.SelectorPageParams["stypeid"] = getmultstypeid(GetSubsiteValue(edit));
            if(AppUtilsClient.produceName=="V3") edit.SelectorPageParams["stypeid"] = "00001";
            if (IsRelevanceStype(edit))
            {
                edit.SelectorPageParams["stypeid"] = "";
                edit.SelectorPageParams["isall"] = "1";
            }
            edit.SelectorPageParams["shusercode"] = shUserCode;
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// 返回弹出列表名称
        /// </summary>
        public virtual string RequirePageName()
        {
            // Virtual, so a derived selector can send the popup to another gaml page.
            return "~/Vch/PriceTableSelector.gaml";
        }

        private bool IsRelevanceStype(XWSelectorEdit edit)
        {
            // A plain substring test on the Params text, so any occurrence of "stypeid" counts.
            return edit.Params != null && edit.Params.ToString().Contains("stypeid");
        }

        private string GetSubsiteValue(XWSelectorEdit edit)
        {
            var subsite = edit.Form.FindControl<XWSelectorEdit>("Subsite");
            // Returns "" when the form has no Subsite selector or the selector has no value.
            return subsite == null || subsite.Value == null ? "" : subsite.Value.ToString();
        }

        /// <summary>
        /// 返回分支机构编号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string getmultstypeid(string value)
        {
            // Returns the branch value unchanged.
            return value;
        }

        /// <summary>
        /// 单击弹出窗口按钮时调用
        /// </summary>
        protected override void DoButtonClick()
        {
            // A button click reuses Init so the popup gets the same parameters as the Enter path.
            Init(null, null);
        }

        /// <summary>
        /// 回车按键后调用
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            var grid = OwningGrid;
            var edit = OwningEdit;

            // 文本框有值且文本没有改变，则认为已经精确查询过了
            if (!string.IsNullOrEmpty(edit.Text) && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            if (!string.IsNullOrEmpty(edit.Text))
            {
                // 当文本框中有值，且文本有改变，开始模糊查询
                IHashObject pageParams = new HashObject();
                pageParams["shusercode"] = edit.Text;

                if (edit.Form.Url == "Vch/ComplexRuleForPrice.gaml")
                {
                    // 填写出错信息 
                    UIUtils.CheckError(
                        AppUtilsClient.produceName != "V3" && string.IsNullOrEmpty(GetSubsiteValue(edit)),
                        "请先选择分支机构！");
                }
                pageParams["stypeid"] = getmultstypeid(GetSubsiteValue(edit));
                if(AppUtilsClient.produceName=="V3") pageParams["stypeid"] = "00001";
                if (IsRelevanceStype(edit))
                {
                    pageParams["stypeid"] = "";
                    pageParams["isall"] = "1";
                }
                // The fuzzy lookup uses the same stypeid/isall rules as Init, so it matches the
                // rows the popup would list.
                IHashObject row = new PriceTableSelectorServiceProxy().GetGridSourceLike(pageParams);

                if (row == null)
                {
                    // 没有找到，则打开弹出窗口
                    Init(null, null);
                }
                else
                {
                    // 找到数据，列表中没有数据消息
                    edit.Value = row.GetValue<string>("pricebillindexid");
                    edit.Text = row.GetValue<string>("fullname");
                    // Cancelling and moving focus keep the popup from opening after a direct
                    // match.
                    e.Cancel = true;
                    e.FocusNext = true;
                }
            }
            else
            {
                // 没有数据，打开弹出窗口
                MockSelectorEnterPressEventArgs args = new MockSelectorEnterPressEventArgs(e);
                // The wrapper is given this edit, and its resulting Cancel and FocusNext flags are
                // copied back onto the real event.
                args.Edit = OwningEdit;
                e.Cancel = args.Cancel;
                e.FocusNext = args.FocusNext;
            }
        }
        #endregion

        #region 标准辅助编辑框代码

        /// <summary>
        /// 选择页面返回后调用
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var edit = OwningEdit;

            // The popup form's action must be a PriceTableSelectorAction; its ReturnData supplies
            // the id (pricebillindexid) and the display name (fullname).
            edit.Value = (e.Form.Action as CarpaClient.Vch.PriceTableSelectorAction).ReturnData.GetValue<string>("pricebillindexid");
            edit.Text = (e.Form.Action as CarpaClient.Vch.PriceTableSelectorAction).ReturnData.GetValue<string>("fullname");
            e.FocusNext = true;
            return null;
        }

        #endregion
    }
}
