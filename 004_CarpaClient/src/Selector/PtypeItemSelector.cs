/*
 * Selector edit for looking up an item by name or code. A button click hands any Enter-typed text
 * to the search popup as "params". When the popup returns, the chosen row's ifullname and itemid
 * go into the edit's display field, value and text. Pressing Enter in the box skips the popup: a
 * code is looked up from the edit's type name, and the service is queried with that code and the
 * typed text. A found row fills the edit the same way and cancels the event.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 单据类别选择器
    /// </summary>
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class PtypeItemSelector : XWSelector
    {
        /// <summary>
        /// Each selector instance creates its own proxy, used only by the Enter lookup.
        /// </summary>
        ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        protected PageAction action;
        /// <summary>
        /// 过程处理接口参数
        /// </summary>
        public CarpaClient.Vch.AfterDataSelected AfterRunner { get; set; }

        /// <summary>
        /// 选择器数据表格
        /// </summary>
        public DataGrid grid { get; set; }
        /// <summary>
        /// 构造方法
        /// </summary>
        public PtypeItemSelector()
            : this(null, null)
        {
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="AfterRunner"></param>
        public PtypeItemSelector(DataGrid grid, CarpaClient.Vch.AfterDataSelected AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }
        /// <summary>
        /// 重写的点击事件
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            // Typed text is passed only after Enter; a plain button click sends an empty string,
            // so the popup starts without a search term.
            if (edit.IsEnterPressed)
                edit.SelectorPageParams["params"] = edit.Text;
            else
                edit.SelectorPageParams["params"] = "";

            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// 获取页面的名字
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            return "~/Base/SearchPtypeItem.gaml";

        }


        /// <summary>
        /// 当选择时
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject form = e.Form.SaveData();
            IHashObject valuess = ((CarpaClient.Base.SearchPtypeItemAction)e.Form.Action).Row;
            XWSelectorEdit edit = OwningEdit;
            // The display field is written through the popup form's data controller, then the
            // edit's own Value and Text are set from the same row.
            e.Form.DataController.SetValue(((Galbenia.Windows.Controls.SelectorEdit)edit).DisplayField, valuess["ifullname"].ToString());
            // A row without itemid leaves the value as an empty string.
            edit.Value = valuess.GetValue<string>("itemid", "");
            Form nn = edit.Form;
            edit.Text = valuess["ifullname"].ToString();

            return form;
        }
        /// <summary>
        /// 文本框选择时
        /// </summary>
        /// <param name="e"></param>

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit edit = OwningEdit;
            string matchingtype = ExactMatch.substringMethod(edit.TypeName.ToString().ToLower());
            // The lowercased type name is cut down by substringMethod and looked up in the
            // dictionary initialDic returns; when the key is missing, the fixed code "99999999" is
            // sent instead.
            var itemCode = ExactMatch.initialDic().ContainsKey(matchingtype) ? ExactMatch.dic[matchingtype].ToString() : "99999999";
           // Empty text skips the service call, leaving data null so nothing below runs.
           IHashObject data= String.IsNullOrEmpty(edit.Text)?null :Service.QueryBaseInfo(itemCode, edit.Text);
            if (data != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, data["fullname"].ToString());

                if (String.IsNullOrEmpty(edit.SelectorPageParams.GetValue<string>("ptypeid", "")))
                {
                    edit.Value = data["itemid"].ToString();
                }
                else
                {
                    edit.Value = data["itemid"].ToString();
                }
                edit.Text = data["fullname"].ToString();
                // The event is marked cancelled only after a hit; with no matching row it stays
                // uncancelled.
                e.Cancel = true;
            }
        }

    }
}
