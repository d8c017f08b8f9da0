/*
 * Edits each account's start period in a grid and manages its link with the general ledger.
 * Initialize shows the account column and the set-all button only when SysData.IfSType is set. A
 * start period is picked, per row or for every row lacking one, through a modal
 * SelectAcPeriodAction. Its Ok handler writes sfyear, sfperiod and the display text starttext back
 * into the grid rows, and Save sends the whole form to the server. Linking and unlinking check the
 * row's state before calling the service. After each data bind, each row's enabled state is
 * recomputed from isuse and starttext.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.AC
{
    public class TeStartPeriodAction : PageAction<TeStartPeriodForm, CarpaServer.AC.Proxy.TeStartPeriodServiceProxy>
    {
        #region 重载
        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            this.Form.allset.IsVisible = SysData.IfSType;
        }
        #endregion

        //内部参照期间弹出窗口
        internal void DoSelectPeriod(object sender, SelectorButtonClickEventArgs e)
        {
            // The selected row is captured before the dialog opens, and the Ok handler writes into
            // that same row object.
            var item = this.Form.grid.SelectedRowData;
            var action = ObjectFactory.Create<SelectAcPeriodAction>(typeof(SelectAcPeriodAction));
            action.PageParams["stypeid"] = item["stypeid"];
            action.PageParams["iste"] = 1;
            action.Form.Ok += (a,b) =>
                {
                    var olditem = action.data;
                    item["sfyear"] = olditem["sfyear"];
                    item["sfperiod"] = olditem["sfperiod"];
                    // Display text joins the year and period with the year and period characters;
                    // year 2 and period 3 give "2年3期".
                    item["starttext"] = olditem["sfyear"] + "年" + olditem["sfperiod"] + "期";
                    this.Form.grid.ModifySelectedRowData(item);
                };
            action.ExecuteModal();
        }
        //保存数据
        internal void Save(object sender, EventArgs e)
        {
            var data = this.Form.SaveData(false, true);
            // The waiting indicator is shown before the asynchronous save starts.
            this.Service.ShowWaiting(this.Form, "保存中……");
            this.Service.Save(data, delegate(bool result)
                {
                    if (result)
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateClose("保存成功！", this.Form);
                    }
                    else
                    {
                        MessageBox.Show("保存失败，请重试！");
                    }
                });
        }
        //当前设置启用与总账联用
        internal void AutoConnect(object sender, EventArgs e)
        {
            // Uses SelectedRowItem, not SelectedRowData, unlike CancelConnect.
            IHashObject data = (IHashObject)this.Form.grid.SelectedRowItem;
            if (data == null)
                return;
            // Linking needs the row to be in use and to have a start period. The server then
            // decides through IfCanConnect, and a null reply leaves the row unchanged.
            if (0 == data.GetValue<int>("isuse"))
            {
                MessageBox.Show("尚未启用，无法联用");
                return;
            }
            if (String.IsNullOrEmpty(data.GetValue<string>("starttext")))
            {
                MessageBox.Show("未设置启用期间，无法联用");
                return;
            }
            IHashObject connectresult = this.Service.IfCanConnect(data);
            if (connectresult == null)
                return;
            // This method changes only the grid row; it marks it linked and copies the returned
            // link text, year and period.
            data["isconnect"] = 1;
            data["connecttext"] = connectresult["connecttext"];
            data["cfyear"] = connectresult["cfyear"];
            data["cfperiod"] = connectresult["cfperiod"];
            this.Form.grid.ModifySelectedRowData(data);
        }
        //一键设置查询期间
        internal void BatchSet(object sender, EventArgs e)
        {
            var list = this.Form.grid.DataSource;
            if (list.Count == 0)
            {
                MessageBox.Show("无数据可以设置启用期间！");
                return;
            }
            //判断是否都已经设置过期间了
            bool notSetPeriod = false;
            // The set-all dialog opens only if at least one row still has no start period.
            foreach (IHashObject item in list)
            {
                if (string.IsNullOrEmpty(item.GetValue<string>("starttext")))
                {
                    notSetPeriod = true;
                }
            }
            if (!notSetPeriod)
            {
                MessageBox.Show("全部都已设置启用期间，无法统一设置");
                return;
            }
            //弹出框选择当期期间
            var action = ObjectFactory.Create<SelectAcPeriodAction>(typeof(SelectAcPeriodAction));
            // The selector is opened with account id "00001" whatever the rows' accounts. The
            // chosen period goes only to rows whose starttext is still empty, so rows that already
            // have one keep it.
            action.PageParams["stypeid"] = "00001";
            action.Form.Ok += (a, b) =>
            {
                var resultitem = action.data;
                for (int i = 0; i < list.Count; i++)
                {
                    var item = (HashObject)list[i];
                    if (string.IsNullOrEmpty(item.GetValue<string>("starttext")))
                    {
                        item["sfyear"] = resultitem["sfyear"];
                        item["sfperiod"] = resultitem["sfperiod"];
                        item["starttext"] = resultitem["sfyear"] + "年"
                            + resultitem["sfperiod"] + "期";
                        // Each changed row is refreshed by its index.
                        this.Form.grid.ModifyRowData(i, item, true);
                    }
                }
            };
            action.ExecuteModal();
        }
        //判断是否启用，禁用启用与联用
        internal void OnAfterDataBind(object sender, EventArgs e)
        {
            var list = this.Form.grid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                var item = (HashObject)list[i];
                // Rows not in use or without a start period get SetRowEnabled true; rows in use
                // with a start period get false.
                if (
                    (int)item["isuse"] == 0    //未启用
                    ||  //或者
                    string.IsNullOrEmpty(item.GetValue<string>("starttext"))    //未设置启用期间
                    )
                {
                    this.Form.grid.SetRowEnabled(i, true);
                }
                else
                {
                    this.Form.grid.SetRowEnabled(i, false);
                }
            }
        }
        //取消与总账联用
        internal void CancelConnect(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;
            if (data.GetValue<int>("isconnect") == 0)
            {
                MessageBox.Show("未用总账联用，无需取消联用");
                return;
            }
            // Server result codes: -2 means daily data already exists, 0 means the two systems'
            // current periods differ, and 1 means success. Any other value is reported as an
            // error, and the message goes through doMessageBoxRefreshGrid with the grid.
            this.Service.CancelConnect(data.GetValue<string>("stypeid"),
                delegate(int result)
                {
                    string output = "";
                    switch (result)
                    {
                        case -2:
                            output = "已存在出纳日常业务数据，无法取消联用！";
                            break;
                        case 0:
                            output = "总账系统与出纳系统当前期间不一致，无法取消联用";
                            break;
                        case 1:
                            output = "取消联用成功";
                            break;
                        default:
                            output = "发生异常，请重试";
                            break;
                    }
                    new MessageBoxDelegate()
                        .doMessageBoxRefreshGrid(output, this.Form.grid);
                });
        }
        //清楚输入错误数据
        internal void doSelectPeriodChange(object sender, ColumnChangeEventArgs e)
        {
            // When the start text is cleared, year and period are reset to 0, so no hidden period
            // stays behind an empty display.
            if (this.Form.grid.SelectedRowData["starttext"].ToString() == ""
                )
            {
                this.Form.grid.SelectedRowData["sfyear"] = 0;
                this.Form.grid.SelectedRowData["sfperiod"] = 0;
                this.Form.grid.ModifySelectedRowData(this.Form.grid.SelectedRowData);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">表单</param>
        public TeStartPeriodAction(TeStartPeriodForm form) : base(form) { }
        public TeStartPeriodAction() { }

        protected override TeStartPeriodForm CreateForm()
        {
            return GamlReader.LoadForm<TeStartPeriodForm>("AC/TeStartPeriod.gaml");
        }
    }
}
