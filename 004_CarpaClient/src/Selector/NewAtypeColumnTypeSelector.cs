/*
 * Grid-column selector that opens a popup page for picking rows and writes the picks back into the
 * owning grid. A button click reads the form's BillType hidden field and Subsite selector, and
 * stops with an alert when the subsite value is empty. Otherwise it fills the edit's
 * SelectorPageParams with the multi-select flag, filter text, bill type, subsite id and an empty
 * parid, then names the page to open. When the popup returns, DoSelectorSelected picks one of two
 * handlers by IsByParid, which the click sets to true. Each handler casts the popup's action to
 * its own type and either overwrites the selected grid row or appends rows.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;
using Carpa.Collections;

using CarpaClient.Vch;
using CarpaClient.Common;


namespace CarpaClient.Selector
{
    /// <summary>
    /// 商品编码选择器
    /// </summary>
    public class NewAtypeColumnTypeSelector : XWSelector
    {
        /// <summary>
        /// 是否多选
        /// </summary>
        bool ifMult
        {
            get;
            set;
        }

        /// <summary>
        /// 功能列过滤条件
        /// </summary>
        string filterstr
        {
            get;
            set;
        }

        /// <summary>
        /// 过程处理接口参数
        /// </summary>
        public DAfterRunner AfterRunner { get; set; }

        /// <summary>
        /// 选择器数据表格
        /// </summary>
        public DataGrid grid { get; set; }

        /// <summary>
        /// 单据行处理接口参数
        /// </summary>
        public RowDataConverter ToRowData { get; set; }

        /// <summary>
        /// 编辑窗体参数
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        /// <summary>
        /// 编辑器访问服务接口
        /// </summary>
        public IGoodsService Service { get; set; }

        /// <summary>
        /// 判断是否需要查询子项 true：查子项 false：查父项
        /// </summary>
        public bool IsByParid { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public NewAtypeColumnTypeSelector()
            : this(null, null)
        {
        }

        /// <summary>
        /// Both arguments may be null, as the parameterless constructor passes them; the values are
        /// only stored here.
        /// </summary>
        public NewAtypeColumnTypeSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }

        /// <summary>
        /// 重写的点击事件
        /// </summary>
        protected override void DoButtonClick()
        {
            // Starts as an empty string so "billtype" is still sent when the form has no BillType
            // field.
            object billtype = string.Empty;
            var hi = (HiddenField)base.OwningEdit.Form.FindControl("BillType");
            if (hi != null)
                billtype = hi.Value;

             XWSelectorEdit edit= (XWSelectorEdit)OwningEdit.Form.FindControl("Subsite");
            //分支机构必填
             string stsypeid = Convert.ToString(edit.Value);
             // Convert.ToString turns a null value into an empty string, so an unset subsite stops
             // here before any parameter is written.
             if (UIUtils.CheckAlert(String.IsNullOrEmpty(stsypeid), "分支机构不能为空！")) return;


            filterstr = string.Empty;
            ifMult = true;   //默认为多选

            XWSelectorEdit edit2 = OwningEdit;

            // Typed text becomes the filter only after Enter with changed text; a plain button
            // click or unchanged text sends an empty filter.
            if (edit2.IsEnterPressed && edit2.IsTextChanged)
            {
                filterstr = edit2.Text;
            }

            IHashObject currentRow = ((DataGrid)OwningGrid).SelectedRowData;
            if (currentRow == null)
            {
                // With no selected row, an empty HashObject stands in, so the checks below read
                // from a row with no keys.
                currentRow = new HashObject();
            }

            IHashObject detail = currentRow;
            //如果选中行不存在经办人，则请求后台传递所有的数据，否则单选
            if (detail.GetValue<string>("usercode") != "" && detail.GetValue<string>("fullname") != null)
            {
                // Multi-select is turned off only when the row's usercode differs from the empty
                // string and its fullname is not null, so a row that already carries both values
                // gets single selection.
                ifMult = false;
            }
            string stype = string.Empty;
            // Set on every click, so after a click through this class DoSelectorSelected goes to
            // DoByParIdData.
            IsByParid = true;


            edit2.SelectorPageParams["ifmult"] = ifMult;
            edit2.SelectorPageParams["filter"] = filterstr;
            edit2.SelectorPageParams["billtype"] = billtype;
            edit2.SelectorPageParams["stypeid"] = stsypeid;
            //判断是否需要查找子项
            edit2.SelectorPageParams["parid"] = "";
            // SelectorPage is set after all parameters and chooses the popup; subclasses change
            // the page by overriding RequirePageName.
            edit2.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// 获取页面的名字
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            return "~/Common/NewAtypeSelectByParenet.gaml";

        }

        /// <summary>
        /// 当选择时
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // IsByParid is false until a button click or the public setter changes it, so a
            // selection reached without either uses DoNotByParIdData.
            if (!IsByParid)
            {
                return DoNotByParIdData(e);
            }
            else
            {
                return DoByParIdData(e);
            }
            
        }

        /// <summary>
        /// Expects the popup's action to be a NewAtypeSelectorAction, and returns the popup's saved
        /// form data whichever branch runs.
        /// </summary>
        private object DoNotByParIdData(SelectorSelectedEventArgs e)
        {
            IHashObject form = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;

            System.Collections.IList selectedData = new Carpa.Collections.HashObjectList();
            selectedData = ((CarpaClient.Common.NewAtypeSelectorAction)(e.Form.Action)).selectedData;

            // A non-null ReturnRowData means one row came back and wins over the list: it is
            // copied into the selected grid row and pushed back with ModifySelectedRowData, or
            // appended when no row is selected.
            if (((CarpaClient.Common.NewAtypeSelectorAction)(e.Form.Action)).ReturnRowData != null)
            {
                IHashObject currentRow1 = ((DataGrid)OwningGrid).SelectedRowData;

                if (currentRow1 == null)
                {
                    ((DataGrid)OwningGrid).AppendRowData(((CarpaClient.Common.NewAtypeSelectorAction)(e.Form.Action)).ReturnRowData);
                    return form;
                }

                ((CarpaClient.Common.NewAtypeSelectorAction)(e.Form.Action)).ReturnRowData.CopyTo(currentRow1);                
                ((DataGrid)OwningGrid).ModifySelectedRowData(currentRow1);
                return form;
            }

            // Otherwise every row in the action's selectedData is appended as a new grid row, in
            // list order.
            foreach (IHashObject temRow in selectedData)
            {
                ((DataGrid)OwningGrid).AppendRowData(temRow);
            }
            return form;
        }

        /// <summary>
        /// Same flow as DoNotByParIdData, but here the popup's action must be a
        /// NewAtypeSelectByParenetAction.
        /// </summary>
        private object DoByParIdData(SelectorSelectedEventArgs e)
        {
            IHashObject form = e.Form.SaveData();            
            XWSelectorEdit edit = OwningEdit;
            
            System.Collections.IList selectedData = new Carpa.Collections.HashObjectList();
            selectedData = ((CarpaClient.Common.NewAtypeSelectByParenetAction)(e.Form.Action)).selectedData;

            if (((CarpaClient.Common.NewAtypeSelectByParenetAction)(e.Form.Action)).ReturnRowData != null)
            {                
                IHashObject currentRow1 = ((DataGrid)OwningGrid).SelectedRowData;              
                if (currentRow1 == null)
                {
                    ((DataGrid)OwningGrid).AppendRowData(((CarpaClient.Common.NewAtypeSelectByParenetAction)(e.Form.Action)).ReturnRowData);
                    return form;
                }

                ((CarpaClient.Common.NewAtypeSelectByParenetAction)(e.Form.Action)).ReturnRowData.CopyTo(currentRow1);
                ((DataGrid)OwningGrid).ModifySelectedRowData(currentRow1);
                return form;
            }

            foreach (IHashObject temRow in selectedData)
            {
                ((DataGrid)OwningGrid).AppendRowData(temRow);
            }

            return form;
        }
    }
}
