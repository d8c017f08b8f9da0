/*
 * Copies price-tracking information from one source trading unit to a list of target units held in
 * the form's grid. Targets are added through a modal selector and removed one at a time. The
 * source selector rejects any unit already among the targets, and picking a source branch copies
 * it into the target branch. The copy event checks the selections and asks for confirmation,
 * worded by the overwrite checkbox. It then sends one request whose targets are a comma-joined id
 * list. Branch selectors are shown only when AppUtilsClient.produceName is "A8", and "V3" replaces
 * both branch ids with a fixed value.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.PriceInfo.Proxy;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient;

namespace CarpaClient.PriceInfo
{
    public class PriceTrackCopyAction : ReportBasePager<PriceTrackCopyForm, PriceTrackCopyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The branch selectors and the longer hint text use the same produceName check, so the
            // hint mentions branches only when they can be chosen.
            Form.stype.IsVisible = AppUtilsClient.produceName == "A8";
            Form.stype1.IsVisible = AppUtilsClient.produceName == "A8";
            if (AppUtilsClient.produceName == "A8")
                Form.lab1.Text="说明: 源单位名称只能单选，目标单位名称可多选！\n 源分支机构只能单选,目前分支机构可多选,目标分支机构默认填入源分支机构。";
            else
                Form.lab1.Text = "说明: 源单位名称只能单选，目标单位名称可多选！";
        }
         [Event]
        internal void doNewbtype(object sender, EventArgs e)
        {
            // A source unit must be chosen first, because the selector's results are compared with
            // it to keep the source out of the target list.
            if (string.IsNullOrEmpty(Form.Btype.Text)) {
                MessageBox.Show("请先选择源单位！");
                Form.Btype.Focus();
                return;
            }
            PriceTrackBtypeSelectorAction action = ObjectFactory.Create<PriceTrackBtypeSelectorAction>(typeof(PriceTrackBtypeSelectorAction));
            // The page's lx parameter picks which kind of unit the selector lists: lx 0, 1, 4 or 6
            // gives btypelx 1, and 2, 3, 5 or 7 gives 2; any other value leaves btypelx unset.
            switch (PageParams["lx"].ToString())
            { 
                case "0":
                case "1":
                case "4":
                case "6":
                    action.PageParams["btypelx"] = "1";//1表示供应商
                    break;
                case "2":
                case "3":
                case "5":
                case "7":
                    action.PageParams["btypelx"] = "2";//2表示客户
                    break;
            }
            action.PageParams["strflag"] = "B";
            action.PageParams["filterstr"] = "";
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["durl"] = string.Empty;
            action.PageParams["dbilltypeflag"] = string.Empty;
            action.ExecuteModal();
            // The selector returns parallel lists matched by index: ids are split on commas, while
            // names and user codes are split on semicolons.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                string typeid = action.Form.typeid.Value.ToString();
                string fullname= action.Form.fullname.Value.ToString();
                string usercode= action.Form.code.Value.ToString();
                // Rows are merged into the grid's current list, and a new list is created on the
                // first add if the grid had none.
                IHashObjectList dataSource = (IHashObjectList)Form.Grid.DataSource;
                for (int i = 0; i < typeid.Split(',').Length; i++)
                {
                    // For example, ids "01,02" with names "Alpha;Beta" and a source named Alpha
                    // add only the row for 02.
                    if (Form.Btype.Text == fullname.Split(';')[i]) {
                        continue;
                    }
                    IHashObject ho = new HashObject();
                    ho["btypeid"] = typeid.Split(',')[i];
                    ho["bfullname"] = fullname.Split(';')[i];
                    ho["busercode"] = usercode.Split(';')[i];
                    if (dataSource == null) dataSource = new HashObjectList();
                    // Rows already present, as judged by the list's Contains, are not added again.
                    if (!dataSource.Contains(ho)) dataSource.Add(ho);
                }
                Form.Grid.Refresh(dataSource);
            };
        }
        [Event]
        internal void doDeletebtype(object sender, EventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            // With no row selected, nothing is removed.
            if (row == null) return;
            IHashObjectList dataSource = (IHashObjectList)Form.Grid.DataSource;
            dataSource.Remove(row);
            Form.Grid.Refresh(dataSource);

        }
        [Event]
        internal void doCopy(object sender, EventArgs e)
        {
            // Branches are required only when produceName is "A8", the only case where their
            // selectors are visible.
            if ((string.IsNullOrEmpty(Form.stype.Text) || string.IsNullOrEmpty(Form.stype1.Text)) && AppUtilsClient.produceName == "A8") {
                MessageBox.Show("您没有选择源分支机构或目标分支机构，请重新选择后再开始复制！");
                return;
            }
            if (string.IsNullOrEmpty(Form.Btype.Text) || Form.Grid.DataSource == null || Form.Grid.DataSource.Count == 0)
            {
                MessageBox.Show("您没有选择源单位或目标单位，请重新选择后再开始复制！");
                return;
            }
            IHashObject obj = new HashObject();
            // The confirmation text depends on whether existing target data will be overwritten;
            // the request is built and sent only after the user confirms.
            string str = Form.IsCoverBtype.IsChecked ? "您勾选了“覆盖目标单位中现有的价格跟踪信息”的选项，点击确定即将用源单位的价格跟踪信息覆所选的所有目标单位的价格跟踪信息，是否继续？" : "即将把所选的源单位价格跟踪信息复制到所选的所有目标单位中，且不覆盖目标单位现有的价格跟踪信息，是否确定继续？";
            MessageBox.ConfirmOk(str, delegate()
            {
                string idString=string.Empty;
                foreach (IHashObject item in Form.Grid.DataSource)
                {
                    idString += item["btypeid"] + ",";
                }
                obj["btype"] = Form.Btype.Value;
                // The loop leaves a trailing comma, which is cut off here: targets 01 and 02 build
                // "01,02," and send "01,02".
                obj["mbbtype"] = idString.Length == 0 ? idString : idString.Substring(0, idString.Length - 1);
                obj["lx"] = PageParams["lx"];
                obj["iscoverbtype"] = Form.IsCoverBtype.IsChecked ? "1" : "0";
                obj["stypeid"] = Form.stype.Value;
                obj["stypeid1"] = Form.stype1.Value;
                // For "V3", the branch ids read from the form are replaced by the same fixed value
                // for both source and target.
                if (AppUtilsClient.produceName == "V3")
                {
                    obj["stypeid"] = "00001";
                    obj["stypeid1"] = "00001";
                }
                Service.PriceTrackCopy(obj, delegate(int result)
                {
                    // Only a positive result shows the success message; zero or less shows
                    // nothing.
                    if (result > 0) MessageBox.Show("价格跟踪信息复制成功！");
                }
                );
            });
        }
        [Event]
        internal void onChangeBtype(object sender, EventArgs e)
        {
            // Runs when the source changes; with no targets there is nothing to compare against.
            if (Form.Grid.DataSource == null || Form.Grid.DataSource.Count == 0) return;
            foreach (IHashObject o in Form.Grid.DataSource)
            {
                // A source equal to any target id is cleared from the selector, text and value
                // both, and the loop stops after the warning.
                if (o["btypeid"].ToString() == ((XWSelectorEdit)sender).Value.ToString())
                {
                    ((XWSelectorEdit)sender).Text = "";
                    ((XWSelectorEdit)sender).Value = "";
                    MessageBox.Show("不能选择目标单位已有的源单位，请重新选择！");
                    return;
                }
            }
        }
        [Event]
        internal void onChangestype(object sender, EventArgs e)
        {
            // The target branch takes the source branch's name through the data controller's
            // display field and its value directly, so both start out equal.
            string stypename = Form.stype.Text;
            object value = Form.stype.Value;
            Form.DataController.SetValue(Form.stype1.DisplayField, stypename);
            Form.stype1.Value = value;
        }
        #region initialize
        public PriceTrackCopyAction(PriceTrackCopyForm form) : base(form) { }
        public PriceTrackCopyAction() { }

        protected override PriceTrackCopyForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTrackCopyForm>("PriceInfo/PriceTrackCopy.gaml");
        
        }
        #endregion
    }
}
