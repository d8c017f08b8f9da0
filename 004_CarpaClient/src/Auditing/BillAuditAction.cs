/*
 * Shows bill types and their audit flows for the selected stype scope, grouped by category
 * buttons. Initialize hides the category buttons the user's menu rights and product settings
 * exclude. doLoaded then makes the first visible button the current one and fills the grid through
 * ChangeType. ChangeType reads per-category lists from the hash kept in Form.billInfo. Every
 * refresh path (query, modify, start, stop) replaces that hash from Service.RefreshAuditingInfo
 * for the current scope and redraws the category named by _lastButton's Tag. Start and stop send
 * the checked rows collected by GetSubmitData.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer;
using CarpaClient.Common;
using CarpaServer.Auditing.Proxy;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;


namespace CarpaClient.Auditing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaServer;
    using CarpaServer.Auditing;
    using CarpaServer.Auditing.Proxy;
    using CarpaClient.Common;
    using CarpaClient.Plug;


    public class BillAuditAction : PageAction<BillAuditForm, BillAuditServiceProxy>
    {
        /// <summary>
        /// The currently highlighted category button, whose Tag holds the category number for
        /// ChangeType. doLoaded sets it, and every refresh callback reads it, so those callbacks
        /// expect doLoaded to have run first.
        /// </summary>
        Galbenia.Windows.Controls.Button _lastButton;

        #region Initialize
        [Override]
        public override void Initialize()
        {
            base.Initialize();

            //往来企业信息查询
            Form.stype.Text = (PageParams.ContainsKey("stypeid")) ? ((PageParams["sfullname"].ToString() == "") ? "所辖分支机构" : PageParams["sfullname"].ToString()) : UserInfo.SFullName;
            // The scope label set just above shows the passed sfullname when the page gets an
            // stypeid (所辖分支机构 if that name is empty), otherwise the user's SFullName; the label
            // and its picker button appear only when IfSType is set.
            Form.stype.IsVisible = SysData.IfSType;
            Form.btnStype.IsVisible = SysData.IfSType;

            GetBtnLimit();

            if (AppUtilsClient.IsV1Version())
            {
                Form.name3.Text = "仓储类";
            }
            // The product check here further limits the visibility of name10 set by GetBtnLimit
            // just above. Both rules must allow the button for it to be shown.
            Form.name10.IsVisible = Form.name10.IsVisible && AppUtilsClient.produceName == "A8";
        }

        /// <summary>
        /// Each category button follows its menu right. Repair also needs IfQP to be false, and
        /// name10 also needs isuseacsystem.
        /// </summary>
        private void GetBtnLimit()
        {
            Form.name1.IsVisible = SysData.LIMIT_MENU_SALE;
            Form.name2.IsVisible = SysData.LIMIT_MENU_BUY;
            Form.name3.IsVisible = SysData.LIMIT_MENU_STOCK;
            Form.name5.IsVisible = SysData.LIMIT_MENU_COME;
            Form.name6.IsVisible = SysData.LIMIT_MENU_FINANCE;
            Form.name8.IsVisible = SysData.LIMIT_MENU_REPAIR && !SysData.IfQP;
            Form.name9.IsVisible = SysData.LIMIT_MENU_VIP;
            Form.name10.IsVisible = SysData.LIMIT_MENU_TE && SysData.isuseacsystem;
        }
        #endregion

        #region 工具栏方法

        /// <summary>
        /// Opens EditProcessAction modally in view mode (view = 1), passing the selected row plus
        /// the current scope id and name as PageParams. A row whose only key is selected is a
        /// filler row and is ignored. A bill with an empty auditinglevel raises an error naming it.
        /// </summary>
        public void doViewProcess(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            if (data.ContainsKey("selected") && data.Count == 1) return;
            UIUtils.CheckError(data["auditinglevel"].ToString() == "", "【" + data["billname"] + "】还没有定义审核流程，不能查看!");
            var action = ObjectFactory.Create<PageAction>(typeof(EditProcessAction));
            data["view"] = "1";
            data["stypeid"] = Form.stypeFullName.Value;
            data["sfullname"] = Form.stype.Text;
            action.PageParams = data;
            action.ExecuteModal();

        }

        /// <summary>
        /// Works like doViewProcess but in edit mode (view = 0) and without the auditinglevel
        /// check. Besides the grid refresh wired by doOkRefreshPage, an Ok handler reloads the
        /// current scope's audit info and redraws the current category.
        /// </summary>
        public void doModifyProcess(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            if (data.ContainsKey("selected") && data.Count == 1) return;

            var index = Form.grid.SelectedRowIndex;
            if (data == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(EditProcessAction));
            data["view"] = "0";
            data["stypeid"] = Form.stypeFullName.Value;
            data["sfullname"] = Form.stype.Text;
            action.PageParams = data;
            action.ExecuteModal();

            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);//ok事件刷新界面

            action.Form.Ok += (sender1, e1) =>
            {
                Service.RefreshAuditingInfo(Form.stypeFullName.Value.ToString(), delegate(IHashObject ht)
                {
                    Form.billInfo.Value = ht;
                    this.ChangeType(_lastButton.Tag.ToString());
                });
            };
        }


        /// <summary>
        /// The category is the numeric string from a button Tag and is used both as the key into
        /// billInfo and to pick the caption.
        /// </summary>
        private void ChangeType(string category)
        {
            var billInfo = (IHashObject)Form.billInfo.Value;

            Form.grid.PagerDataSource = billInfo[category];
            Form.grid.Refresh(billInfo[category] as IList);

            // For example, a Tag of "6" loads billInfo["6"] and shows 成本费用类. A number with no
            // case, such as 4, leaves the caption empty, and a non-numeric tag makes int.Parse
            // throw.
            int intCategory = int.Parse(category);
            string Category = "";
            switch (intCategory)
            {
                case 1:
                    Category = "销售类";
                    break;
                case 2:
                    Category = "采购类";
                    break;
                case 3:
                    Category = "仓储类";
                    break;
                case 5:
                    Category = "往来类";
                    break;
                case 6:
                    Category = "成本费用类";
                    break;
                case 7:
                    Category = "其他类";
                    break;
                case 8:
                    Category = "维修类";
                    break;
                case 9:
                    Category = "会员类";
                    break;
                case 10:
                    Category = "出纳类";
                    break;
            }
            Form.categoryName.Text = Category;
        }

        /// <summary>
        /// The previous button's colour is reset before _lastButton is replaced, so _lastButton
        /// must already be set. The sender becomes current, its category is loaded, and it is
        /// highlighted, with colours depending on IsV1Version.
        /// </summary>
        public void doChangeCategory(object sender, EventArgs e)
        {
            _lastButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastButton = sender as Galbenia.Windows.Controls.Button;
            string category = ((sender as Galbenia.Windows.Controls.Button).Tag).ToString();


            ChangeType(category);

            Galbenia.Windows.Controls.Button btn = sender as Galbenia.Windows.Controls.Button;
            btn.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
        }
        #endregion

        #region 查询方法

        /// <summary>
        /// Opens the scope picker with a scope required. On Ok, the chosen stypeid reloads the
        /// audit info and becomes the current scope in stypeFullName, and the current category is
        /// redrawn. The label shows the chosen name, or 所辖分支机构 when that name is empty.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SearchStypeAction));
            action.PageParams["typename"] = "rtstype";
            action.PageParams["Required"] = "true";
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                Service.RefreshAuditingInfo(data["stypeid"].ToString(), delegate(IHashObject ht)
                {
                    Form.billInfo.Value = ht;
                    Form.stypeFullName.Value = data["stypeid"];
                    this.ChangeType(_lastButton.Tag.ToString());
                    Form.stype.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString();
                });
            };


        }
        #endregion

        #region 往来方管理
        /// <summary>
        /// 复制分支机构的审核流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStypeCopy(object sender, EventArgs e)
        {
            var pg = ObjectFactory.Create<PageAction>(typeof(StypeCopyAuditAction));
            pg.ExecuteMDI();
        }
        #endregion

        #region 后台提交事件

        /// <summary>
        /// 表格值改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnGridChange(object sender, EventArgs e)
        {
            // After the data changes, rows past the loaded data are disabled, and selection is
            // cleared by unchecking select-all and running its handler directly.
            HideFillRow(Form.grid);
            Form.cbx_All.IsChecked = false;
            SelectAllChange(Form.cbx_All, new EventArgs());
        }

        /// <summary>
        /// 表格全选方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SelectAllChange(object sender, EventArgs e)
        {
            if (Form.cbx_All.IsChecked)
            {
                Form.grid.SelectAll();
            }
            else
            {
                // Unselecting walks rows from last to first and writes each row back with selected
                // = false. Null rows, and rows that throw, are skipped; the selected index is then
                // reset to -1.
                int rowCount = Form.grid.RowCount;
                while (rowCount-- > 0)
                {
                    try
                    {
                        IHashObject rowdata = Form.grid.GetRowData(rowCount);
                        if (rowdata == null)
                        {
                            continue;
                        }
                        rowdata["selected"] = false;
                        Form.grid.ModifyRowData(rowCount, rowdata, true);
                    }
                    catch { }
                }
                Form.grid.SelectedRowIndex = -1;
            }          
        }


        /// <summary>
        /// 开启流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void StartAuditFlow(object sender, EventArgs e)
        {
            // Every checked row must currently be stopped. The first running one raises an error
            // naming its bill, before any confirmation is shown.
            IHashObject smData = GetSubmitData();
            ICollection details = (ICollection)smData["details"];
            foreach (var obj in details)
            {
                var dr = (IHashObject)obj;
                UIUtils.CheckError(!dr.GetValue<bool>("stoped"), "{0}审核流程已被启用，请确认后重试!", dr.GetValue<string>("billname"));
            }
            // The request is sent only after confirmation. On success, the success message is
            // shown at once, while the current scope's audit info reloads and the current category
            // is redrawn in the callback.
            MessageBox.Confirm("是否启用审核流程，请确认！",
                delegate(bool ok)
                {
                    if (!ok) return;
                    Service.StartAuditFlow(smData,
                        delegate(string result)
                        {
                            Service.RefreshAuditingInfo(Form.stypeFullName.Value.ToString(), delegate(IHashObject ht)
                            {
                                Form.billInfo.Value = ht;
                                this.ChangeType(_lastButton.Tag.ToString());
                            });
                            MessageBox.Show("启用审核流程成功");
                        });
                });
        }



        /// <summary>
        /// 停用流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void StopAuditFlow(object sender, EventArgs e)
        {
            // This is the mirror of StartAuditFlow's check: every checked row must still be
            // running.
            IHashObject smData = GetSubmitData();
            ICollection details = (ICollection)smData["details"];
            foreach (var obj in details)
            {
                var dr = (IHashObject)obj;
                UIUtils.CheckError(dr.GetValue<bool>("stoped"), "{0}审核流程已被停用，请确认后重试!", dr.GetValue<string>("billname"));
            }
            MessageBox.Confirm("停用审核流程会将审核中单据重置为无需审核状态且不可恢复，是否继续！",
                delegate(bool ok)
                {
                    if (!ok) return;
                    Service.StopAuditFlow(smData,
                        delegate(string result)
                        {
                            Service.RefreshAuditingInfo(Form.stypeFullName.Value.ToString(), delegate(IHashObject ht)
                            {
                                Form.billInfo.Value = ht;
                                this.ChangeType(_lastButton.Tag.ToString());
                            });
                            MessageBox.Show("停用审核流程成功");
                        });
                });
        }
        #endregion






        #region 其他方法

        /// <summary>
        /// details holds the selected items with filler rows (single-key hashes) removed, and
        /// stypeid holds the current scope. Stepping i back after RemoveAt stops the next item from
        /// being skipped. For example, with [filler, filler, row], both fillers go and the row
        /// stays.
        /// </summary>
        private IHashObject GetSubmitData()
        {
            var itemsSelect = Form.grid.SelectedItems;
            //删除多选中空行数据
            for (int i = 0; i < itemsSelect.Count; i++)
            {
                if (((IHashObject)itemsSelect[i]).Count == 1)
                {
                    itemsSelect.RemoveAt(i);
                    i--;
                }
            }

            IHashObject smData = new HashObject();
            UIUtils.CheckError(itemsSelect == null || itemsSelect.Count == 0, "请选择至少一行数据!");
            smData.Add("details", itemsSelect);
            smData["stypeid"] = Form.stypeFullName.Value;
            return smData;
        }

        /// <summary>
        /// 隐藏多余行，每一行好只给赋予一个新的数据集合（data会变成一个对象以便与下一行进行区分）
        /// </summary>
        private void HideFillRow(XWGrid xGrid)
        {
            // Walks down from the page size while the index is at least RowCount, hiding each
            // row's checkbox and disabling it. For example, with a page size of 20 and 18 rows,
            // indexes 20, 19 and 18 are disabled.
            var index = xGrid.PagerPageSize;

            var col = xGrid.FindColumn("selected");
            while (index >= xGrid.RowCount)
            {
                xGrid.SetRowCheckBoxVisible(index, col, false);
                xGrid.SetRowEnabled(index--, false);
            }
        }

        /// <summary>
        /// 时间列显示
        /// </summary>     
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void GetDateDisplay(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Null values and the DateTime compared below show as blank; other values keep their
            // default text. An unparsable value leaves dt at DateTime.MinValue, so its text is
            // unchanged too.
            if (e.Value == null)
            {
                e.Text = string.Empty;
            }
            else
            {
                DateTime dt;
                DateTime.TryParse(e.Value.ToString(), out dt);
                if (dt == new DateTime(1900, 1, 1, 0, 0, 0))
                {
                    e.Text = "";
                }
            }
        }


        /// <summary>
        /// Loaded事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doLoaded(object sender, EventArgs e)
        {
            //销售类=1，采购类=2，仓储类=3，往来类=5，成本费用类=6，其他类=7, 8=维修 9=会员核卡 10=出纳
            string[] names = new string[] { "name1", "name2", "name3", "name5", "name6", "name8", "name9", "name10" };
            // The first visible button, in the order listed, becomes the starting category through
            // doChangeCategory. If none is visible, nothing is loaded and the selection column is
            // hidden below.
            for (int i = 0; i < names.Length; i++)
            {
                //填充功能模块
                _lastButton = Form.FindControl(names[i]) as Galbenia.Windows.Controls.Button;
                if (_lastButton.IsVisible)
                {
                    _lastButton.TextColor = (AppUtilsClient.produceName == "QP") ? "#FFC4D4" : "#1889BF";//默认点击第一个功能模块
                    this.doChangeCategory(_lastButton, null);
                    break;
                }
            }
            //如果第一次加载没有数据，怎么第一列填充的选择框列要隐藏（存在表格默认带两空行数据）
            if (Form.grid.PagerDataSource == null)
            {
                Form.grid.FindColumn("selected").IsVisible = false;
            }

        }
        #endregion


        #region Constructor

        public BillAuditAction(BillAuditForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BillAuditAction class.
        /// </summary>
        public BillAuditAction()
            : base()
        {
        }

        #endregion Constructor

        #region CreateForm
        /// <summary>
        /// 创建Form实例。
        /// </summary>
        /// <returns>成功则返回Form，失败则返回null。</returns>
        protected override BillAuditForm CreateForm()
        {
            return GamlReader.LoadForm<BillAuditForm>("Auditing/BillAudit.gaml");
        }
        #endregion CreateForm

    }
}
