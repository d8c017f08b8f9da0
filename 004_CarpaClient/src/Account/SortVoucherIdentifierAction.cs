/*
 * Runs a dialog that renumbers voucher identifiers across a range of accounting periods in one
 * fiscal year. The year list depends on the account set, and the period lists depend on the year,
 * so the loaders always run year first, then periods. The loaders run again whenever the account
 * set or year changes. When the page is opened with flag "1", the account set, voucher group, year
 * and period come from the page parameters. Confirming sends the form data plus the chosen year
 * and period range to the server and shows the outcome in a message box.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Account.Proxy;
using ZalmeZa.Account.Proxy;

namespace CarpaClient.Account
{
    ///<summary>
    ///sortVoucherIdentifier-ActionClass
    ///</summary>
    public class SortVoucherIdentifierAction : ReportBasePager<SortVoucherIdentifierForm, SortVoucherIdentifierServiceProxy>
    {
        /// <summary>
        /// 缓存查询参数
        /// </summary>
        public IHashObject Querydata { get; set; }

        public SortVoucherIdentifierAction(SortVoucherIdentifierForm form)
            : base(form)
        {
        }

        public SortVoucherIdentifierAction()
        {
        }

        protected override SortVoucherIdentifierForm CreateForm()
        {
            // The layout is read from the gaml resource each time a form is created; the path is
            // relative to the client's resource root.
            return GamlReader.LoadForm<SortVoucherIdentifierForm>("Account/SortVoucherIdentifier.gaml");
        }
        
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The account-set picker is shown only when the system uses account sets; otherwise
            // Form.Stype.Value stays unset and the loaders send that unset value.
            Form.stypePanel.IsVisible = SysData.IfSType;
            // Years must be loaded before periods, because FperiodChange reads Form.year.Value and
            // returns early while it is null.
            FyearChange();
            FperiodChange();
            // With flag "1" the caller preselects everything, filling the pickers and the data
            // controller under the keys that SaveData later returns to doConfirm.
            if (PageParams.GetValue<string>("flag","0") == "1")
            {
                Form.Stype.Value = PageParams["stypeid"];
                Form.Stype.Text = PageParams.GetValue<string>("sfullname","");
                Form.accFullName.Value = PageParams["vgid"];
                Form.accFullName.Text = PageParams.GetValue<string>("vgfullname","");
                Form.DataController.SetValue("stypeid",PageParams["stypeid"]);
                Form.DataController.SetValue("stypename",PageParams["sfullname"]);
                Form.DataController.SetValue("vgid",PageParams["vgid"]);
                Form.DataController.SetValue("voufullname",PageParams["vgidfullname"]);
                // Both period pickers get the same period, so the default range covers exactly one
                // period; this overwrites the selections FperiodChange just made.
                Form.year.Value = PageParams["fyear"];
                Form.dropFrom.Value = PageParams["fperiod"];
                Form.dropTo.Value = PageParams["fperiod"];
            }
        }
        #endregion

        #region 会计年的处理

        private void FyearChange()
        {

            // Type 0 asks the server for the year range; fyear is sent as null because no year is
            // chosen yet.
            IHashObject parameters = new HashObject();
            parameters["etypeid"] = UserInfo.UserID;
            parameters["stypeid"] = Form.Stype.Value;
            parameters["type"] = 0;
            parameters["fyear"] = null;
            int minyear = 0;
            int maxyear = 0;
            ListItem li;
            var result = Service.GetFyearOrFperiod(parameters);
            minyear = result.GetValue<int>("minfyear");
            maxyear = result.GetValue<int>("maxfyear");
            Form.year.DataSource = null;
            // One item is added per year from minfyear to maxfyear inclusive, for example 2 items
            // when the bounds are equal plus one.
            for (int i = minyear; i <= maxyear; i++)
            {
                li = new ListItem();
                li.Value = i;
                li.Text = i.ToString();
                Form.year.Items.Add(li);
            }
            // The server's fyear is selected, which assumes it lies inside the range just listed.
            Form.year.Value = result.GetValue<int>("fyear");
        }
        #endregion

        #region 会计期间的处理

        private void FperiodChange()
        {
            // This guard runs when no year is selected yet, leaving the period pickers as they
            // are.
            if (Form.year.Value == null)
                return;

            IHashObject parameters = new HashObject();
            parameters["etypeid"] = UserInfo.UserID;
            parameters["stypeid"] = Form.Stype.Value;
            // Type 1 asks for the period range and default period of the selected year.
            parameters["type"] = 1;
            parameters["fyear"] =Form.year.Value;
            int minperiod = 0;
            int maxperiod = 0;
            ListItem li;
            var result = Service.GetFyearOrFperiod(parameters);
            minperiod = result.GetValue<int>("minfperiod");
            maxperiod = result.GetValue<int>("maxfperiod");
            Form.dropFrom.DataSource = null;
            Form.dropTo.DataSource = null;
            for (int i = minperiod; i <= maxperiod; i++)
            {
                li = new ListItem();
                li.Value = i;
                li.Text = i.ToString();
                Form.dropFrom.Items.Add(li);
                // The same ListItem instance goes into both pickers, so both show the identical
                // list of periods.
                Form.dropTo.Items.Add(li);
            }
            // Items start at minperiod, so the index is the period minus minperiod; with minperiod
            // 1 and fperiod 4 the index is 3, the fourth item.
            int fpeiod = result.GetValue<int>("fperiod") - minperiod;
            Form.dropFrom.SelectedIndex = fpeiod;
            Form.dropTo.SelectedIndex = fpeiod;
        }
        #endregion
        
        #region 重排操作
        /// <summary>
        /// 确认按钮，对选中的记录进行重排操作
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // SaveData supplies the form fields; the year and the start and end periods are then
            // added as fyear, speriod and eperiod.
            IHashObject param = Form.SaveData(false,true);
            param["fyear"] = Form.year.Value;
            param["speriod"] = Form.dropFrom.Value;
            param["eperiod"] = Form.dropTo.Value;
            // Querydata keeps a clone of these parameters taken before the service call.
            Querydata = param.Clone(true);//查询参数替换
            // The server answers with an int; 0 means the renumbering finished and any other value
            // shows the failure message.
            Service.SortIdentifier(param, (int result) =>
                                              {
                                                  new MessageBoxDelegate().doMessageBoxDelegateOk(result == 0 ? "重排操作完成！" : "重排操作失败！", Form);
                                              });
        }

        /// <summary>
        /// 起始期间修改
        /// </summary>
        public void doQStarChange(object sender, EventArgs e)
        {
            int fromIndex = Form.dropFrom.SelectedIndex;
            int toIndex = Form.dropTo.SelectedIndex;

            // Moving the start past the end drags the end along, so the range never runs
            // backwards.
            if (fromIndex > toIndex)
            {
                Form.dropTo.SelectedIndex = fromIndex;
            }
        }

        /// <summary>
        /// 结束期间修改
        /// </summary>
        public void doQEndChange(object sender, EventArgs e)
        {
            int fromIndex = Form.dropFrom.SelectedIndex;
            int toIndex = Form.dropTo.SelectedIndex;

            // Moving the end before the start pulls the start back to match it.
            if (fromIndex > toIndex)
            {
                Form.dropFrom.SelectedIndex = toIndex;
            }
        }
        #endregion

        #region 账套改变，调整年期
        /// <summary>
        /// 点击账套帐套时候触发
        /// </summary>
        public void DoChangeStype(object sender, EventArgs e)
        {
            // Each account set can have its own year and period range, so both lists are reloaded
            // in order.
            FyearChange();
            FperiodChange();
        }
        #endregion
        /// <summary>
        /// 会计年变化，重新载入会计期间
        /// </summary>
        internal void doFyearChange(object sender, EventArgs e)
        {
            // Only the periods depend on the year, so the year list stays as it is.
            FperiodChange();
        }
    }
}
