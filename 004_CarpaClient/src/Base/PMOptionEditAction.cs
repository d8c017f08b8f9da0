/*
 * Edits a record made of header fields on the form plus a grid of size rows (sizebarcode,
 * sizename, qty, pstypeid). Sizes are picked through a selector opened without a bound control,
 * and its callback appends one row for each returned size whose barcode is not already in the
 * grid. On OK, Validation runs the registered length rules and then OtherValidation, collecting
 * messages in errorMessage. If any rule fails the messages are shown; otherwise the form data and
 * grid rows go to PMUpdate when PageParams holds a positive PMID, and to PMInsert otherwise. A
 * successful insert clears the form for another entry and refreshes the parent list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.Text;

namespace CarpaClient.Base
{
    /// <summary>
    /// Validation rules live in five parallel lists (control type, message, name, max length and
    /// min length) that ValidationRegister fills together, so index i in each list describes one
    /// control; errorMessage gathers the messages of the rules that fail.
    /// </summary>
    public class PMOptionEditAction : PageAction<PMOptionEditForm, PMOptionEditServiceProxy>
    {
        #region 验证相关代码

        /// <summary>
        /// 错误消息
        /// </summary>
        private StringBuilder errorMessage = new StringBuilder();

        /// <summary>
        /// 保存最小长度
        /// </summary>
        List<int> validationMinLength = new List<int>();

        /// <summary>
        /// 保存最大长度
        /// </summary>
        List<int> validationMaxLength = new List<int>();

        /// <summary>
        /// 保存控件名
        /// </summary>
        List<string> validationControlName = new List<string>();

        /// <summary>
        /// 保存消息
        /// </summary>
        List<string> validationMessage = new List<string>();

        /// <summary>
        /// 控件类型
        /// </summary>
        /// <remarks>
        /// 0 TextEdit
        /// 1 XWSelectorEdit
        /// </remarks>
        List<Type> validationControlType = new List<Type>();

        #endregion

        public PMOptionEditAction(PMOptionEditForm form)
            : base(form)
        {
        }

        public PMOptionEditAction()
        {
        }

        protected override PMOptionEditForm CreateForm()
        {
            return GamlReader.LoadForm<PMOptionEditForm>("Base/PMOptionEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 刷新调用的父窗体
        /// </summary>
        private void RefreshParForm()
        {
            // Acts only when the opener passed itself as parForm; the parent's grid pager is
            // refreshed so the list reflects the change.
            if (PageParams.ContainsKey("parForm"))
            {
                PMOptionListForm parForm = PageParams["parForm"] as PMOptionListForm;
                parForm.grid.Pager.Refresh();
            }
        }

        /// <summary>
        /// 调用联动 查询尺码信息
        /// </summary>
        private void InitialGridSelectColumn(string _filter)
        {
            // Fixed selector arguments: "W" requests the latest-version sizes, selection is
            // single, and no detail rows or min/max prices are returned. The caller's text becomes
            // the filter, and the result goes to SelectorAfterSelectedClosed.
            string SizeCodeType = "W";
            string PageSize = "0";
            string filter = _filter;
            Boolean IsSingleSelect = true;
            Boolean IsReturnDetail = false;
            string returndataname = String.Empty; /*所需明细行的列名称*/
            string returndatatypename = String.Empty; /*所需明细行的列属性，列名称和属性一一对应,C--字符串，M--金额*/
            Boolean IsReturnMinMax = false; /*是否返回最小、最大值，为True时返回MinPrice和MaxPrice*/
            string UserID = AppUtils.UserID;

            SelectorUtils.NoControlCallSelector(
                        SelectorAfterSelectedClosed,
                        SizeCodeType,/*21添加返回当前用户的版本尺码 'W'--最新版本尺码，'N'--新标准尺码*/
                        PageSize, /*每页大小*/
                        filter, /*过滤条件*/
                        IsSingleSelect, /*是否单选*/
                        IsReturnDetail, /*是否返回明细*/
                        returndataname, /*所需明细行的列名称*/
                        returndatatypename,/*所需明细行的列属性，列名称和属性一一对应,C--字符串，M--金额*/
                        IsReturnMinMax, /*是否返回最小、最大值，为True时返回MinPrice和MaxPrice*/
                        UserID
                );
        }

        /// <summary>
        /// 尺码选择后添加到明细，去除相同条码的项
        /// </summary>
        private void SelectorAfterSelectedClosed(object sender, EventArgs e, IHashObject selecteddata)
        {
            // A null result leaves the grid untouched.
            if (selecteddata != null)
            {
                bool hasSame = false;
                // For each of the returndatacount items, its psusercode is looked up among the
                // grid's sizebarcode values, with rows re-read from the grid on every pass. New
                // sizes become rows with qty 1. Matches are skipped and only set hasSame, so one
                // message covers all of them.
                for (int d = 0; d < selecteddata.GetValue<int>("returndatacount"); d++)
                {
                    HashObject selectedItem = (HashObject)((IList)selecteddata["returndata"])[d];
                    bool exists = false;
                    IList rows = Form.grid.SaveData();
                    if (rows != null)
                    {
                        for (int j = 0; j < rows.Count; j++)
                        {
                            if (((HashObject)rows[j]).GetValue<string>("sizebarcode") == selectedItem.GetValue<string>("psusercode"))
                            {
                                exists = true;
                                hasSame = true;
                                break;
                            }
                        }
                    }
                    if (!exists)
                    {
                        HashObject newRow = new HashObject();
                        newRow["sizebarcode"] = selectedItem.GetValue<string>("psusercode");
                        newRow["sizename"] = selectedItem.GetValue<string>("psfullname");
                        newRow["qty"] = 1;
                        newRow["pstypeid"] = selectedItem.GetValue<int>("pstypeid");
                        Form.grid.DataSource.Add(newRow);
                    }
                }
                if (hasSame)
                {
                    MessageBox.Show("系统检测到含有相同条码的项，已经自动去除。");
                }
                // The grid is refreshed once, after all additions.
                Form.grid.Refresh(Form.grid.DataSource);
            }
        }

        #region 事件处理方法

        internal void ClickBtnOk(object sender, EventArgs e)
        {
            // Validation returns true when at least one rule failed.
            if (Validation())
            {
                MessageBox.Show(errorMessage.ToString());
            }
            else
            {
                IHashObject hashObj = Form.SaveData();
                // Grid rows travel with the header fields under detailPagerDS; a PMID of 0 or less
                // is treated as a new record and goes to Add.
                hashObj["detailPagerDS"] = Form.grid.DataSource;
                if (PageParams.GetValue<int>("PMID") > 0)
                {
                    Update(hashObj);
                }
                else
                {
                    Add(hashObj);
                }
            }
        }

        internal void ClickBtnCancel(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        /// <summary>
        /// Opens the size selector filtered by the edit's current text; a null Text becomes an
        /// empty filter.
        /// </summary>
        internal void SizeButtonClick(object sender, SelectorButtonClickEventArgs e)
        {
            //弹出尺码对话框
            InitialGridSelectColumn((e.Edit.Text == null) ? "" : e.Edit.Text.ToString());
        }

        internal void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            // Clearing this column's value deletes the currently selected grid row.
            if (e.Value.ToString() == String.Empty)
            {
                this.Form.grid.DeleteSelectedRow();
            }
        }

        #endregion



        #region 调用服务方法

        private void Update(IHashObject hashObj)
        {
            // Result codes: -2, -3 and -6 report duplicate information, and -11 reports that the
            // record is in use, so its details cannot change. -12 reports that the record no
            // longer exists, and the form closes once that message is dismissed. Any other value,
            // including other negatives, closes the form as success.
            this.Service.PMUpdate(hashObj, delegate(int res)
            {
                if (res == -2 || res == -3 || res == -6)
                {
                    MessageBox.Show("基本信息修改失败，有相同的信息存在");
                }
                else if (res == -11)
                {
                    MessageBox.Show("配码信息已经被使用,配码明细不能被修改");
                }
                else if (res == -12)
                {
                    string msg = "配码信息不存在或已被删除，无法修改";
                    MessageBox.Show(msg, new MessageBoxShowClosedHandler(delegate()
                    {
                        this.Form.DoOk();
                    }));
                }
                else
                {
                    this.Form.DoOk();
                }
            }
            );
        }

        private void Add(IHashObject hashObj)
        {
            this.Service.PMInsert(hashObj, delegate(int res)
            {
                // Any negative result is reported as duplicate information. On success the
                // PageParams fields are reset and the grid emptied so the same form can take
                // another record, then the parent list is refreshed.
                if (res < 0)
                {
                    MessageBox.Show("基本信息添加失败，有相同的信息存在");
                }
                else
                {
                    PageParams["PMID"] = 0;
                    PageParams["usercode"] = string.Empty;
                    PageParams["PMname"] = string.Empty;
                    PageParams["Remark"] = string.Empty;
                    PageParams["IsStop"] = false;
                    Form.grid.DataSource = null;
                    Form.Refresh();
                    MessageBox.Show("基本信息添加成功");
                    RefreshParForm();
                }
            }
            );
        }

        #endregion

        #region 验证方法

        /// <summary>
        /// 输入验证
        /// </summary>
        public bool Validation()
        {
            // Cleared first so that messages from an earlier click are not repeated.
            errorMessage.Clear();
            bool error = false;
            try
            {
                bool res = false;
                // 验证控件
                string text = string.Empty;
                for (int i = 0; i < this.validationControlName.Count; i++)
                {
                    // Only TextEdit and XWSelectorEdit are read; for any other registered type,
                    // text keeps the previous control's value, or the empty string for the first.
                    switch (validationControlType[i].Name)
                    {
                        case "TextEdit":
                            text = Convert.ToString(((TextEdit)Form.GetControl<TextEdit>(validationControlName[i])).Value);
                            break;
                        case "XWSelectorEdit":
                            text = Convert.ToString(((XWSelectorEdit)Form.GetControl<XWSelectorEdit>(validationControlName[i])).Value);
                            break;
                    }
                    // 验证
                    res = (text.Length > this.validationMaxLength[i] || text.Length < this.validationMinLength[i]);
                    // A rule fails when the text length falls outside min..max inclusive. With min
                    // 1 and max 50, an empty value (length 0) or a 51-character value fails, while
                    // 50 characters pass.
                    if (res)
                    {
                        errorMessage.Append(this.validationMessage[i] + "\n");
                        error = true;
                    }
                }

                // 自定义验证方法
                error = error | OtherValidation();
            }
            catch { }

            // The non-short-circuit | makes OtherValidation run even after a failed rule, so its
            // message is added too. The empty catch swallows any exception, and the method then
            // returns whatever error had reached at that point.
            return error;
        }

        /// <summary>
        /// 验证注册
        /// </summary>
        /// <param name="controlType">控件类型</param>
        /// <param name="controlName">控件名称</param>
        /// <param name="minLength">最小长度</param>
        /// <param name="maxLength">最大长度</param>
        /// <param name="message">错误信息</param>
        public virtual void ValidationRegister(Type controlType, string controlName, int minLength, int maxLength, string message)
        {
            // A control name that is already registered is ignored, so the first registration's
            // limits and message stay in force.
            if (this.validationControlName.IndexOf(controlName) < 0)
            {
                this.validationControlType.Add(controlType);
                this.validationMessage.Add(message);
                this.validationControlName.Add(controlName);
                this.validationMaxLength.Add(maxLength);
                this.validationMinLength.Add(minLength);
            }
        }

        /// <summary>
        /// 明细行验证
        /// </summary>
        /// <returns></returns>
        public virtual bool OtherValidation()
        {
            bool isError = false;

            // Only the row count is checked: an empty grid appends the message and reports an
            // error.
            if (Form.grid.DataSource.Count > 0)
            {
            }
            else
            {
                isError = true;
                errorMessage.Append("该配码未选择尺码，请至少选择1个尺码，并使其数量大于或等于0。");
            }

            return isError;
        }

        #endregion

        internal void doGridChange(object sender, EventArgs e)
        {
            // Any grid change sets PSDetailIsEdited to 1; this class does not set it back.
            Form.PSDetailIsEdited.Value = 1;
        }
    }
}
