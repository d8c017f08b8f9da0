/*
 * Grid column selector for business units, looked up by custom code. A button click opens the page
 * from RequirePageName and passes the typed text as "filterstr" only when Enter was pressed on
 * changed text. Enter sends the text to GetSingleOne, and popup picks come from
 * BtypeSelectorByCustomAction.ReturnRowData. A hit on either path writes "typeid" to the edit's
 * DataField and "fullname" to "bfullnamecustom" on a copy of the selected row, then replaces the
 * row.
 */
using System;
using Carpa.Collections; 
using Galbenia.Windows.Controls; 
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 往来单位选择器(根据自定义编码选)
    /// </summary>
    public class BtypeColumnSelectorByCustom : XWSelector
    {
        /// <summary>
        /// 构造
        /// </summary>
        public BtypeColumnSelectorByCustom()
        {
        }
        /// <summary>
        /// 设置选择器参数
        /// </summary>
        protected override void DoButtonClick()
        {
            #region 按钮点击设置选择器消息参数

            XWSelectorEdit xwEdit = OwningEdit;

            string filterstr = string.Empty;

            #region 回车输入框触发，焦点不移(组合支持输回车模糊查询模式)
            // Both conditions must hold. An Enter on unchanged text opens the popup with an empty
            // filter.
            if (xwEdit.IsEnterPressed && xwEdit.IsTextChanged)
            {
                filterstr = xwEdit.Text;
            }
            else
            {
                filterstr = "";
            }
            #endregion

            // The filter goes into the edit's popup parameters before the page is set.
            xwEdit.SelectorPageParams["filterstr"] = filterstr;
            //打开弹出页面
            xwEdit.SelectorPage = RequirePageName(); 
            #endregion

        }

        /// <summary>
        /// 设置弹出页面名称
        /// </summary>
        /// <returns>page</returns>
        public virtual string RequirePageName()
        { 
            // Subclasses can override this to open another page with the same parameters.
            return "~/Base/BtypeSelectorByCustom.gaml";
        }

        /// <summary>
        /// 获得EnterPress响应
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            IHashObject selectedData = OwningGrid.SelectedRowData;
            // The text is sent as the custom code.
            string id = edit.Text;
            // With empty text, there is no lookup and the event is left as is.
            if (id == "") return;

            BtypeSelectorByCustomServiceProxy reportservice = new BtypeSelectorByCustomServiceProxy();
            // A new proxy is created for each Enter.
            IHashObject returnData = reportservice.GetSingleOne(id);
            
            // With a null result, focus and cancel are left unchanged.
            if (returnData != null)
            {
                IHashObject target = null;
                if (OwningGrid.SelectedRowData != null)
                {
                    // The row is cloned and then replaced through ModifySelectedRowData, not
                    // edited in place.
                    target = OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    target = new HashObject();
                }
                // The id goes to whatever column this edit is bound to, while the name always goes
                // to "bfullnamecustom".
                target[OwningEdit.DataField] = returnData.GetValue<string>("typeid");
                target["bfullnamecustom"] = returnData.GetValue<string>("fullname");
                OwningGrid.ModifySelectedRowData(target);
                //响应EnterPress事件
                e.FocusNext = true;
                // Cancelling stops further handling, and focus moves to the next control.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// 选择器弹出页面选择确后触发方法
        /// </summary>
        /// <param name="e"></param>
        protected override Object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The base handling runs first, and its return value is not used.
            base.DoSelectorSelected(e);

            //根据表单传过来的datatable数据进行设值
            IHashObject form2Row = e.Form.SaveData();
            // The cast relies on the popup page being created by BtypeSelectorByCustomAction.
            IHashObject returnRowData = (e.Form.Action as BtypeSelectorByCustomAction).ReturnRowData;

            if (returnRowData != null)
            {
                IHashObject target = null;
                if (OwningGrid.SelectedRowData != null)
                {
                    // The popup path copies the selected row in the same way as the Enter path.
                    target = OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    target = new HashObject();
                }
                target[OwningEdit.DataField] = returnRowData.GetValue<string>("typeid");
                target["bfullnamecustom"] = returnRowData.GetValue<string>("fullname");
                OwningGrid.ModifySelectedRowData(target);

                // Returning the written row tells the caller a value was set.
                return target;//最后返回非空
            }


            // Null is returned when the popup gave no row.
            return null;
        }


    }
}
