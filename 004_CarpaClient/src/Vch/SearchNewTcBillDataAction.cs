/*
 * Backs a search dialog for commission bills: Initialize sets up the owner selector (Stype),
 * doSearch checks two date ranges and packs every filter field into a hash that reloads the grid
 * through its pager, and doOK hands the chosen row back to the caller through returndata.
 * doExpEnterPress and doComEnterPress share one pattern: when Enter is pressed in a selector
 * holding edited text, they ask SearchExpOrCom for matches and fill the selector directly when
 * exactly one comes back. CreateForm supplies the form by loading its gaml layout.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 提成单据的查询操作
    /// </summary>
    public class SearchNewTcBillDataAction : PageAction<SearchNewTcBillDataForm, SearchNewTcBillDataServiceProxy>
    {
        /// <summary>
        /// 函数 : 初始化 
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // 业务归属人选择控制可否显示
            if (SysData.IfSType)
                this.Form.Stype.IsVisible = true;
            else
            {
                this.Form.Stype.IsVisible = false;
                // With the selector hidden, the filter is pinned to the logged-in user's StypeID,
                // so doSearch sends that id as stypeid.
                this.Form.Stype.Value = UserInfo.StypeID;
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        internal void doSearch(object sender, EventArgs e)
        {
            IHashObject info = new HashObject();
            // A date that is not set stays an empty string, which is both the value sent for an
            // open bound and the signal that skips the range check below.
            string stardate = string.Empty;
            string enddate = string.Empty;
            string tcstardate = string.Empty;
            string tcenddate = string.Empty;
            if (this.Form.StartDate.Value != null) stardate = this.Form.StartDate.Value.ToString();
            if (this.Form.EndDate.Value != null) enddate = this.Form.EndDate.Value.ToString();
            // The order check runs only when both ends are set: a start later than the end raises
            // the error, and one missing end disables the check. Each value is parsed back from
            // its ToString text.
            if (stardate.Length > 0 && enddate.Length > 0)
                UIUtils.CheckError(DateTime.Parse(enddate) < DateTime.Parse(stardate), "业务日期结束时间不能小于开始时间！");
            if (this.Form.TCStartDate.Value != null) tcstardate = this.Form.TCStartDate.Value.ToString();
            if (this.Form.TCEndDate.Value != null) tcenddate = this.Form.TCEndDate.Value.ToString();
            if (tcenddate.Length > 0 && tcstardate.Length > 0)
                UIUtils.CheckError(DateTime.Parse(tcenddate) < DateTime.Parse(tcstardate), "提成结束时间不能小于开始时间！");
            // Text filters are trimmed before sending, while scheme and owner ids are passed as
            // the raw selector values.
            info["billcode"] = this.Form.BillCode.Text.Trim();
            info["startdate"] = stardate;
            info["enddate"] = enddate;
            info["explain"] = this.Form.Explain.Text.Trim();
            info["comment"] = this.Form.Comment.Text.Trim();
            info["schemeid"] = this.Form.Scheme.Value;
            info["stypeid"] = this.Form.Stype.Value;
            info["tcstartdate"] = tcstardate;
            info["tcenddate"] = tcenddate;
            // The audit state is sent as a string here, whereas doOK returns the raw value.
            info["auditstate"] = this.Form.auditState.Value.ToString();
            this.Form.grid.Pager.Refresh(info);
        }

        /// <summary>
        /// 确定并返回按钮
        /// </summary>
        internal void doOK(object sender, System.EventArgs e)
        {
            // With no row selected the dialog stays open and returndata keeps its previous
            // contents.
            if (this.Form.grid.SelectedRowData == null) return;
            // returndata now refers to the selected row object itself, so the two keys added below
            // are written into that row's data as well.
            returndata = this.Form.grid.SelectedRowData;
            returndata.Add("billtype", 311);
            //返回“是否审核”属性
            returndata.Add("ifaudit", this.Form.auditState.Value);
            // DoOk is called only after both keys are added, so returndata is complete when the
            // dialog finishes.
            this.Form.DoOk();
        }

        /// <summary>
        /// 确定时对话框的返回值
        /// </summary>
        public IHashObject returndata = new HashObject();

        /// <summary>
        /// 物流商文本框热键处理
        /// </summary>
        internal void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            string text = edit.Text;
            // This parses as (non-empty and unchanged text) or empty text. In both cases the event
            // is cancelled without a lookup, so only edited, non-empty text reaches the service.
            if (edit.Text != "" && !edit.IsTextChanged || text == "")
            {
                e.Cancel = true;
            }
            else
            {
                // The first list item is a match count. The "exp" argument picks what is searched,
                // and doComEnterPress sends "com" instead.
                IList list = this.Service.SearchExpOrCom(text, "exp");
                // Zero matches cancel the event and one match fills the selector. Any other count
                // leaves e.Cancel untouched.
                if (Convert.ToInt32(list[0]) == 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (Convert.ToInt32(list[0]) == 1)
                    {
                        // For a single match, item 1 becomes the selector's Value and item 2 its
                        // text, and item 2 is also written to the bound data field.
                        edit.Value = list[1].ToString();
                        edit.Text = list[2].ToString();
                        this.Form.DataController.SetValue(edit.DataField, list[2]);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// 快递公司文本框热键处理
        /// </summary>
        internal void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            string text = edit.Text;
            if (edit.Text != "" && !edit.IsTextChanged || text == "")
            {
                e.Cancel = true;
            }
            else
            {
                // Same flow as doExpEnterPress, except that the query uses "com".
                IList list = this.Service.SearchExpOrCom(text, "com");
                if (Convert.ToInt32(list[0]) == 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (Convert.ToInt32(list[0]) == 1)
                    {
                        edit.Value = list[1].ToString();
                        edit.Text = list[2].ToString();
                        this.Form.DataController.SetValue(edit.DataField, list[2]);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// 页面的行为类，一个与页面对应行为事件的类
        /// </summary>
        public SearchNewTcBillDataAction(SearchNewTcBillDataForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// 页面的行为类，一个与页面对应行为事件的类
        /// </summary>
        public SearchNewTcBillDataAction()
        {
        }

        /// <summary>
        /// 过程 : 构建页面行为类的界面部分 
        /// </summary>
        protected override SearchNewTcBillDataForm CreateForm()
        {
            // The loaded form provides the date, selector, text, audit-state and grid controls
            // read by the handlers above.
            return GamlReader.LoadForm<SearchNewTcBillDataForm>("Vch/SearchNewTcBillData.gaml");
        }
    }
}
