/*
 * Abstract base for selector edits. Each subclass sets the procedure name, parameter column names
 * and popup pages in its constructor, and supplies the Enter lookup and the popup result. On a
 * button click or an Enter, the base rebuilds editInfo from OwningEdit, runs the AddParams hook,
 * then fires ReportSelectorBefore. Enter queries the service at once, while the button opens a
 * popup whose pick arrives through DoSelectorSelected. Both paths end in _SetSelectorEdit, which
 * fires ReportSelectorAfter and writes "typeid" and "fullname" into the edit and the form's data
 * controller.
 */
using System;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using Carpa.Silverlight.Framework;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 通用选择器基类
    /// (原报表选择器)
    /// </summary>
    public abstract class ReportSelectorBase : XWSelector
    {
        #region 委托以及事件

        /// <summary>
        /// 响应选择器选择事件
        /// </summary>
        /// <param name="data">选择器选择返回的IHashObject</param>
        /// <param name="edit">编辑框</param>
        public delegate void ReportSelectorAfterDelegate(IHashObject data, XWSelectorEdit edit);

        /// <summary>
        /// 设置值之前的委托
        /// </summary>
        /// <param name="edit">编辑框</param>
        public delegate void ReportSelectorBeforeDelegate(XWSelectorEdit edit);

        /// <summary>
        /// 响应选择器选择事件访问实例
        /// </summary>
        public ReportSelectorAfterDelegate ReportSelectorAfter;

        /// <summary>
        /// 响应选择器选择事件访问实例
        /// </summary>
        public ReportSelectorBeforeDelegate ReportSelectorBefore;
        #endregion

        #region 子类继承属性
        /// <summary>
        /// 最开始是否是作为别的地方数据来源的判断
        /// </summary>
        protected bool IsBeyondYearBase = false;
        /// <summary>
        /// 调用的Procedure名
        /// </summary>
        protected string ProceDureName = "";
        /// <summary>
        /// 回车模糊列数组
        /// </summary>
        protected string[] ProceDureDataField;
        /// <summary>
        /// 多选弹出界面名称
        /// </summary>
        protected string MoreSelectorPage = "";
        /// <summary>
        /// 单选弹出界面名称
        /// </summary>
        protected string SingleSelectorPage = "";
        #endregion 子类继承属性

        /// <summary>
        /// 存放报表选择器通用的内容，比如合库等
        /// </summary>
        protected IHashObject RawData = new HashObject();

        /// <summary>
        /// 事务报表选择器的代理方法
        /// </summary>
        protected CarpaServer.ReportSelectorBase.Proxy.ReportSelectorBaseServiceProxy ReportService = new CarpaServer.ReportSelectorBase.Proxy.ReportSelectorBaseServiceProxy();

        /// <summary>
        /// EnterPress数据源实体
        /// </summary>
        protected EditInfo editInfo;

        /// <summary>
        /// 用于判断是EnterPress，钩子对应上下文
        /// </summary>
        private bool IsEntryPress = false;

        /// <summary>
        /// 用于子类获得Enter响应数据
        /// </summary>
        /// <returns>返回的数据</returns>
        protected abstract IHashObject GetEnterPressData();

        /// <summary>
        /// 用于子类选择器选择确认后的返回值
        /// </summary>
        /// <param name="form">弹出页面</param>
        /// <returns>返回的数据</returns>
        protected abstract IHashObject GetSelectorSelectedData(Form form);

        #region 重写父类方法

        /// <summary>
        /// override
        /// </summary>
        protected override void Initialize()
        {
            // Subclass setup happens in constructors, not here, so this only delegates.
            base.Initialize();
        }

        /// <summary>
        /// 设置选择器参数
        /// </summary>
        protected sealed override void DoButtonClick()
        {
            // The base click runs first, and the parameters are set up after it.
            base.DoButtonClick();

            //如果OwningEdit内的params节点的内容有值且未存放到editInfo.DataParams内
            //则自动存放服务端所需的字段和其值
            IHashObject ownerParams = XWSelectorEdit.ParseParams(OwningEdit.Params);
            // IsEntryPress can still be true here after an Enter that found nothing, because it is
            // only cleared on a hit. This click carries that flag into EditInfo and then resets
            // it.
            editInfo = new EditInfo(OwningEdit, IsEntryPress, ProceDureName, ProceDureDataField);

            //打按钮的时候也要用到的参数
            AddParams();

            ((SelectorEdit)OwningEdit).SelectorPageParams = editInfo.ToIHashObject();

            // "durl" is copied after the assignment above, so it lands in the object the popup
            // receives.
            if (ownerParams.ContainsKey("durl"))
            {
                ((SelectorEdit)OwningEdit).SelectorPageParams["durl"] = ownerParams["durl"];
            }

            //唤起多选界面还是单选界面
            OwningEdit.SelectorPage = (editInfo.IsMore == 1) ? MoreSelectorPage : SingleSelectorPage;
            // The hook runs after SelectorPage is chosen, so a handler can still change the page
            // or its parameters.
            if (ReportSelectorBefore != null) { ReportSelectorBefore(OwningEdit); }
            // The flag is cleared so that a later click is not treated as an Enter.
            IsEntryPress = false;
        }

        /// <summary>
        /// 获得EnterPress响应
        /// </summary>
        /// <param name="e">e</param>
        protected sealed override void DoEnterPress(EnterPressEventArgs e)
        {
            // The base handling runs before the empty-text check.
            base.DoEnterPress(e);

            // With empty text, the method does no lookup and leaves the event untouched.
            if (OwningEdit.Text == "")
                return;

            //当没有内容改变回车，或没内容输入回车的时候是没有用查询的
            // 只有编辑框有值、没修改情况下，就不查询，否则返回可能是多行记录
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                // Unchanged text keeps the current value without a query, because a search on it
                // might match several rows.
                e.Cancel = true;
            }
            else
            {
                // The flag is set before EditInfo is built, so the service can tell the request
                // came from an Enter.
                IsEntryPress = true;

                editInfo = new EditInfo(OwningEdit, IsEntryPress, ProceDureName, ProceDureDataField);
                // This runs the same hook as the button path, so both paths send the same extra
                // parameters.
                AddParams();
                //为了跳来别的界面增加判断在回车时做特殊变化()
                if (ReportSelectorBefore != null) { ReportSelectorBefore(OwningEdit); }
                //把用户输入的文本转换成调用存储过程调用参数

                IHashObject returnData = GetEnterPressData();

                // Null and an empty result both count as no match.
                if (returnData == null || returnData.Count == 0)
                {
                    // With no match, focus stays on the edit and the event is not cancelled.
                    e.FocusNext = false;
                    e.Cancel = false;
                }
                else
                {
                    // The flag is cleared only on a hit. A miss leaves it true until the next
                    // button click.
                    if (IsEntryPress) IsEntryPress = false;
                    //设置SelectorEdit
                    _SetSelectorEdit(returnData);

                    //响应EnterPress事件
                    e.Cancel = true;
                    // On a match, focus moves to the next control.
                    e.FocusNext = true;
                }
            }
        }

        /// <summary>
        /// 选择器弹出页面选择确后触发方法
        /// </summary>
        /// <param name="e">e</param>
        /// <returns>返回的数据,用于获得选择器的关联字段</returns>
        protected sealed override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            //根据表单传过来的datatable数据进行设值
            //确定返回的是只读表，则不需要循环
            IHashObject returnData = GetSelectorSelectedData(e.Form);
            // The pick goes through the same setter as an Enter hit, so the same hooks and fields
            // apply.
            _SetSelectorEdit(returnData);
            // The same row is returned for the caller's related fields.
            return returnData;
        }

        #endregion

        #region 属性构建

        /// <summary>
        /// 设置选择器参数
        /// </summary>
        protected virtual void AddParams()
        { }

        #endregion

        #region 私有方法
        /// <summary>
        /// 设置编辑器的值
        /// </summary>
        /// <param name="data">RSSingleData</param>
        private void _SetSelectorEdit(IHashObject data)
        {
            //注意，不同的报表选择器涉及到的字段不－样,如分类选择器返回的是CategoryID,而往来单位选择器有TypeID去掉特殊编号类型后的typeid，原有报表选择器的SelectedData并没
            //考虑了特殊编号和类型的事情,而存储过程是返回的主键+报表选择器指示的名字(如TypeID/CategoryID)

            //根据表单传过来的datatable数据进行设值
            if (OwningEdit == null) return;

            //用于子类没实现的方法可以做其他操作
            if (ReportSelectorAfter != null) { ReportSelectorAfter(data, OwningEdit); }

            //get拿到服务器存储过程对应的返回数据的值

            object dataFieldValue = null;
            // The hook above fires even when the value below turns out unchanged.
            String fullName = String.Empty;

            // Every service result must carry "typeid", whatever key the underlying table uses.
            dataFieldValue = data["typeid"];//指示的SelectorTypeRef一定要为属性
            fullName = data.GetValue<string>("fullname");

            //若编辑框的值已经改变，则使其重新赋值，也会触发OnValueChange响应等
            if (Convert.ToString(OwningEdit.Value) == Convert.ToString(dataFieldValue)) return;

            // This is reached only when the string forms differ. For example, 5 and "5" compare
            // equal and stop earlier, skipping the Tag handling too.
            OwningEdit.Value = dataFieldValue;
            // Text is set after Value and shows the full name, not the id.
            OwningEdit.Text = fullName;

            if (!string.IsNullOrEmpty(OwningEdit.DisplayField))
                OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, fullName);
            // The display field is written before the data field.
            OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, dataFieldValue);
            //设置最开始时候为其他节点内容赋值时候的判断条件
            if (IsBeyondYearBase)
            {
                // An existing Tag is kept under "other" before being replaced. RawData is one
                // shared instance, so a later pick overwrites the "other" entry.
                if (OwningEdit.Tag != null && !ReferenceEquals(OwningEdit.Tag, RawData))
                {
                    RawData["other"] = OwningEdit.Tag;
                }
                OwningEdit.Tag = RawData;
            }
        }

        #endregion
    }
}
