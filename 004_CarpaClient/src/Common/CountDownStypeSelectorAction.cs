/*
 * Lets a user pick one row (typeid and fullname) from a server-filtered list and write it into a
 * selector edit. CountDownStypeSelectorAction drives the selector page: doFilter reloads its grid
 * with the typed search text, and doConfirm keeps the chosen row in ReturnValue and closes with
 * OK. CountDown_Stype is the edit-side behaviour, and it requires a schemeid on the owning form
 * first. A button click passes that scheme and any typed text to the selector page. Pressing Enter
 * queries the server directly and fills the edit when exactly one row matches. After the page
 * confirms, the edit reads ReturnValue from the page's action.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient.Plug;


namespace CarpaClient.Common
{
    /// <summary>
    /// 供应商选择
    /// </summary>
    public class CountDownStypeSelectorAction : PageAction<CountDownStypeSelectorForm,CarpaServer.Common.Proxy.CountDownStypeSelectorServiceProxy>
    {
        /// <summary>
        /// 选中的行
        /// </summary>
        public IHashObject ReturnValue{
            // Only doConfirm assigns this, and only with a non-null row, so it stays null if the
            // page closes any other way.
            private set;
            get;
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 按查询字符查询

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            // A null search box value is sent as an empty search.
            queryParams["search"] = (this.Form.search.Value ?? "").ToString();
            // The query parameters hold only search, so rows are filtered on the server by that
            // text alone.
            this.Form.grid.Pager.Refresh(queryParams);
        }
        #endregion

        #region 确定按钮
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // With no row selected nothing happens and the page stays open.
            if (data == null) return;
            ReturnValue = data;
            // ReturnValue is set before DoOk, so anything handling the OK already sees the chosen
            // row.
            this.Form.DoOk();
        }
        #endregion

        #region 构造函数

        public CountDownStypeSelectorAction(CountDownStypeSelectorForm form)
            : base(form)
        {
        }

        public CountDownStypeSelectorAction()
        { 
        }

        #endregion

        protected override CountDownStypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CountDownStypeSelectorForm>("Common/CountDownStypeSelector.gaml");
        }
    }


    /// <summary>
    /// 部门（名称）
    /// </summary>
    public class CountDown_Stype : BaseTypeSelector
    {
        private DataGrid grid;
        public DataGrid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

         #region 构造函数
        public CountDown_Stype()
        {

        }
        #endregion

         #region 定义选择器页面路径
          private string pageUrl
        {
            // DoButtonClick assigns this path as the selector page.
            get { return "~/Common/CountDownStypeSelector.gaml"; }
        }
        #endregion
 
         #region 数据绑定后事件
          protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();

        }
        #endregion 
          #region 初始化


          protected override void Initialize()
          {
              base.Initialize();
          }

          #endregion

          #region 选择
          protected override void DoButtonClick()
          {
              XWSelectorEdit ctrl = this.OwningEdit;

              // The owning form's data is read only to get the schemeid that the selector lookup
              // needs.
              IHashObject queryParams = ctrl.Form.SaveData(true, true);
              UIUtils.CheckError(queryParams.GetValue<string>("schemeid") == "", "请先选择查询方案!");


              // The typed text is forwarded only when Enter confirmed changed text; a plain button
              // click opens the page with an empty search.
              string searchstring = string.Empty;

              //是由文本框输入文本引发的确定的时候把此文本赋值给search
              if (ctrl.IsEnterPressed && ctrl.IsTextChanged)
                  searchstring = ctrl.Text;
              else
                  searchstring = "";

              // The selector page receives the scheme and search through SelectorPageParams, which
              // are filled before SelectorPage is assigned.
              ctrl.SelectorPageParams["schemeid"] = queryParams["schemeid"];
              ctrl.SelectorPageParams["search"] = searchstring;

              ctrl.SelectorPage = pageUrl;
          }
          #endregion

          #region 回车键
          protected override void DoEnterPress(EnterPressEventArgs e)
          {
              XWSelectorEdit ctrl = this.OwningEdit;
              IHashObject queryParams = ctrl.Form.SaveData(true, true);
              UIUtils.CheckError(queryParams.GetValue<string>("schemeid") == "", "请先选择查询方案!");
              // An empty text skips the server lookup and leaves Cancel false.
              string search = ctrl.Text;
              if (search != "")
              {
                  IHashObject temp = new HashObject();
                  temp["schemeid"] = queryParams["schemeid"];
                  temp["search"] = search;
    
                  // This calls the same server filter as the selector page, synchronously, with
                  // both the scheme and the text.
                  System.Collections.IList list = new CarpaServer.Common.Proxy.CountDownStypeSelectorServiceProxy().doFilter(temp);
                  // Exactly one match fills the edit straight away with its typeid and fullname
                  // and sets Cancel to true. Zero matches or several, for example three rows for
                  // "A", fall through to Cancel false.
                  if (list != null && list.Count == 1)
                  {                   
                      SetSelectorEdit(this.OwningEdit, (list[0] as HashObject)["typeid"], (list[0] as HashObject)["fullname"].ToString());
                      e.Cancel = true;
                      return; 
                  }
              }
              e.Cancel = false;
          }
          #endregion

          #region 选择器选择后的确定事件
          protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
          {
              // The cast assumes the page that closed is driven by CountDownStypeSelectorAction,
              // and it reads the row that doConfirm stored.
              CountDownStypeSelectorAction check = e.Form.Action as CountDownStypeSelectorAction;
              SetSelectorEdit(this.OwningEdit, check.ReturnValue["typeid"], check.ReturnValue["fullname"].ToString());
              return null;
          }
          #endregion
    }
    
}
