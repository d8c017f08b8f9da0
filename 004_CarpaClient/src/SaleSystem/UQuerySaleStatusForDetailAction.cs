/*
 * Drives a sales-status detail query page. Initialize loads labels and parent ids for eight
 * auxiliary-attribute selectors from ServerContext. It then builds a branch group of a radio list
 * plus selectors and presets them from page parameters, or locks them for Jm operators. Last, it
 * binds a snapshot of the form data back to the form. Branch selection and operation-type changes
 * both reload the operation list through Service.GetOperationList and preselect its first entry.
 * doStat validates dates and branch before refreshing the grid with the saved form data and a
 * _stat flag.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Browser;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using CarpaClient.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class UQuerySaleStatusForDetailAction : PageAction<UQuerySaleStatusForDetailForm, UQuerySaleStatusForDetailServiceProxy>
    {
        /// <summary>
        /// Branch is the selector control named "Branch", looked up in Initialize; doStat checks it
        /// and its ReportSelector callbacks are wired to doBranchSelectedPress.
        /// </summary>
        private XWSelectorEdit Branch;
        /// <summary>
        /// _BCGroup wraps the BranchGroup panel with the "BranchType" radio list and the "Branch"
        /// selector; the calls below address its controls by index 0 and 1.
        /// </summary>
        private BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();

            // InitAttribType runs first and indexes eight entries of
            // ServerContext["AssisttypeList"], so that list must hold at least eight items or
            // Initialize throws.
            InitAttribType();

            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            this.Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
            // The check box is copied from the grid's current ShowTotal so the toggle starts in
            // sync with the grid.
            this.Form.DressGridShowTotal.IsChecked = this.Form.grid.ShowTotal;
            // A clone of the form data is taken before any control is changed; its ctypeid and
            // cfullname become the Jm-operator defaults, and the clone is bound back as DataSource
            // at the end.
            IHashObject dict = Form.SaveData().Clone();
            string v_ctypeid = dict.GetValue<string>("ctypeid");
            string v_cfullname = dict.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            // The four selector names are joined with commas and registered as clear-controls on
            // both branch-group selectors.
            string ss = this.Form.sBtype.Name + "," + this.Form.sKtype.Name + "," + this.Form.sEtype.Name + "," + this.Form.sDtype.Name;
            _BCGroup.TCControl_SetClearControls(0, ss);
            _BCGroup.TCControl_SetClearControls(1, ss);

            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Switching the radio list retypes sBtype: index 0 gives select type "30", any other
            // index gives "32".
            rdo.Change += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                }
            });

            
            // The initial radio index comes from page parameter rdobcgroup; in the Jm branch below
            // it is overwritten with 1.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));

            if (!AppUtils.IsJmOperator)
            {
                // Value and text are read from page parameters keyed by the Branch control's own
                // DataField and DisplayField names.
                _BCGroup.TCControl_SetValueAndText(
                    Form.PageParams.GetValue<string>(Branch.DataField),
                    Form.PageParams.GetValue<string>(Branch.DisplayField)
                );
                //判断是否默认采购分支机构
                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                {
                    // This mirrors the radio handler: rdobcgroup 1 maps to "32", any other value
                    // to "30".
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "30");
                }
                
            }
            else
            {
                // For Jm operators the radio list is disabled and forced to index 1, and selector
                // 1 is disabled and defaulted to the ctypeid/cfullname snapshot, so the branch
                // cannot be changed.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);

                _BCGroup.TCControl_SetDefaultValue(1, v_ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, v_cfullname);

                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
            }

            // DataSource is assigned only after the branch controls are configured.
            Form.DataSource = dict;

            // Picking a parent attribute clears the child selector's value and text and the
            // ochildfullname data field, so no child from an earlier parent remains.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;

                this.Form.DataController.SetValue("ochildfullname", null);
            });
            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        /// <summary>
        /// Builds the branch id from the selector result and reloads the operation list for it; a
        /// null result does nothing.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;

            IList _return = objReturn.GetValue<IList>("returndata");
            string v_returndisplayfield = "";
            // Each returned row overwrites the value, so with several rows only the last bctypeid
            // is sent; an empty list sends "".
            foreach (Carpa.Collections.IHashObject _objReturn in _return)
            {
                v_returndisplayfield = _objReturn.GetValue<string>("bctypeid");
            }

            // A null OpTypeID is sent as ""; the callback rebinds OpID and selects the first row's
            // opid only when at least one row came back.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), v_returndisplayfield,
                delegate(IList list1)
                {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1)
                    {
                        Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                    }
                }
            );
        }

        /// <summary>
        /// Same reload as doBranchSelectedPress, but the branch id comes from the form's saved
        /// ctypeid; it returns if SaveData yields null.
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject hoFilter = Form.SaveData();
            if (hoFilter == null)
                return;

            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), hoFilter.GetValue<string>("ctypeid"),
                delegate(IList list1)
                {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1)
                    {
                        Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                    }
                }
            );
        }

        /// <summary>
        /// Applies auxiliary-attribute settings: entries 0–7 of AssisttypeList feed sOtype1–sOtype8
        /// in order, each giving readonly, fullname and typeid.
        /// </summary>
        private void InitAttribType()
        {
            IList list = ServerContext["AssisttypeList"] as IList;

            Carpa.Collections.IHashObject sOtype1 = (Carpa.Collections.IHashObject)list[0];
            Carpa.Collections.IHashObject sOtype2 = (Carpa.Collections.IHashObject)list[1];
            Carpa.Collections.IHashObject sOtype3 = (Carpa.Collections.IHashObject)list[2];
            Carpa.Collections.IHashObject sOtype4 = (Carpa.Collections.IHashObject)list[3];
            Carpa.Collections.IHashObject sOtype5 = (Carpa.Collections.IHashObject)list[4];
            Carpa.Collections.IHashObject sOtype6 = (Carpa.Collections.IHashObject)list[5];
            Carpa.Collections.IHashObject sOtype7 = (Carpa.Collections.IHashObject)list[6];
            Carpa.Collections.IHashObject sOtype8 = (Carpa.Collections.IHashObject)list[7];

            #region 控制辅助属性的类型和是否显示
            // Each readonly value is cast to bool, so a null or non-bool entry throws here.
            Form.sOtype1.IsEnabled = (bool)sOtype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)sOtype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)sOtype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)sOtype4["readonly"];
            Form.sOtype5.IsEnabled = (bool)sOtype5["readonly"];
            Form.sOtype6.IsEnabled = (bool)sOtype6["readonly"];
            Form.sOtype7.IsEnabled = (bool)sOtype7["readonly"];
            Form.sOtype8.IsEnabled = (bool)sOtype8["readonly"];

            Form.sOtype1.Label = sOtype1["fullname"].ToString();
            Form.sOtype2.Label = sOtype2["fullname"].ToString();
            Form.sOtype3.Label = sOtype3["fullname"].ToString();
            Form.sOtype4.Label = sOtype4["fullname"].ToString();
            Form.sOtype5.Label = sOtype5["fullname"].ToString();
            Form.sOtype6.Label = sOtype6["fullname"].ToString();
            Form.sOtype7.Label = sOtype7["fullname"].ToString();
            Form.sOtype8.Label = sOtype8["fullname"].ToString();

            // The same typeid is written both to the hidden otypeParentId field and as the
            // selector's parent id.
            Form.otypeParentId1.Value = sOtype1["typeid"].ToString();
            Form.otypeParentId2.Value = sOtype2["typeid"].ToString();
            Form.otypeParentId3.Value = sOtype3["typeid"].ToString();
            Form.otypeParentId4.Value = sOtype4["typeid"].ToString();
            Form.otypeParentId5.Value = sOtype5["typeid"].ToString();
            Form.otypeParentId6.Value = sOtype6["typeid"].ToString();
            Form.otypeParentId7.Value = sOtype7["typeid"].ToString();
            Form.otypeParentId8.Value = sOtype8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, sOtype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, sOtype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, sOtype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, sOtype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, sOtype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, sOtype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, sOtype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, sOtype8["typeid"].ToString());
            #endregion

        }

        #region form_event
        /// <summary>
        /// Checks run in order and only the first failing one shows a message: missing start date,
        /// missing end date, start later than end, then an empty branch.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                IHashObject hoFilter = Form.SaveData();
                // _stat is added to the saved form data so the pager request is marked as a
                // statistics run.
                hoFilter["_stat"] = true;
                this.Form.grid.Pager.Refresh(hoFilter);
            }
        }

        #region "DressGrid设置"

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // The radio list's value is cast directly to DressDisplayMode, so its items must hold
            // that enum's values.
            this.Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            this.Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        #endregion

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // Without a parent attribute value the child selector is not opened.
            string filterCondition = Convert.ToString(this.Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(filterCondition))
                return;

            SelectorUtils.NoControlCallSelector(new SelectorActionAfterClosed(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // Closing with no selection, or with returndatacount 0, leaves the child value
                // unchanged.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;

                IList listSelected = selecteddata.GetValue<IList>("returndata");

                // Only the first returned row is used, reading whichever field the selector names
                // in returndisplayfield.
                this.Form.sOChildtype.Value = (listSelected[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));

            }), "O", "5", "", false, false, filterCondition);
        }
        #endregion

        public UQuerySaleStatusForDetailAction(UQuerySaleStatusForDetailForm form) : base(form) { }
        public UQuerySaleStatusForDetailAction() : base() { }

        protected override UQuerySaleStatusForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQuerySaleStatusForDetailForm>("SaleSystem/UQuerySaleStatusForDetail.gaml");
        }
    }
}
