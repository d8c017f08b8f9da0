/*
 * Drives a finance report condition dialog. Initialize reads the "cmode" page parameter into Mode
 * and fills the RC_Mode code list. It then calls IniLoad to shape the controls for that mode and
 * BindTreeData to fetch saved conditions into AccountTree. Selecting a tree node calls
 * LoadDataInfo, which fills the controls either with defaults (root node) or with the node's saved
 * values. The add, modify, save and delete handlers send the current control values to the service
 * and rebuild the tree by cndid. DoOK validates the input, and CopyData writes the mode-dependent
 * result into ResultData before the form's own OK step.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GProgressBar;
using CarpaClient;
using System.Collections;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// Page action pairing the report condition form with its service proxy; every handler below
    /// reads and writes the form's controls directly and calls the proxy through Service.
    /// </summary>
    public class FinanceInputBasePageAction : PageAction<FinanceInputBasePageForm, FinanceInputBasePageServiceProxy>
    {
        /// <summary>
        /// Filled only by CopyData, so its key set depends on which controls the current mode
        /// leaves visible; the caller reads it after OK.
        /// </summary>
        public IHashObject ResultData = new HashObject();
        /// <summary>
        /// Report mode code taken from the "cmode" page parameter; every mode branch compares it
        /// against an RC_Mode entry.
        /// </summary>
        private String Mode = String.Empty;
        /// <summary>
        /// Lookup of mode codes where position matters: code such as RC_Mode[9] depends on the
        /// exact insertion order used in Initialize, so reordering or inserting entries silently
        /// changes which branch each mode takes.
        /// </summary>
        private List<string> RC_Mode = new List<string>();
        public FinanceInputBasePageAction(FinanceInputBasePageForm form)
            : base(form)
        {
        }
        public FinanceInputBasePageAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout resource rather than from code.
        /// </summary>
        protected override FinanceInputBasePageForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FinanceInputBasePageForm>("Report/finance/FinanceInputBasePage.gaml");
        }

        /// <summary>
        /// Order matters here: RC_Mode must be filled before IniLoad and LoadDataInfo index it, and
        /// IniLoad must create the "EndLevel" checkbox before BindTreeData's callback reaches
        /// LoadDataInfo, which looks that checkbox up by name.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // If this value matches none of the thirteen codes, IniLoad applies no mode-specific
            // layout and the form keeps its GAML defaults.
            this.Mode = base.PageParams.GetValue<string>("cmode");
            // Index 0 through 12 follow this sequence; the branch comments in IniLoad name the
            // report each index drives.
            RC_Mode.Add("A");
            RC_Mode.Add("B");
            RC_Mode.Add("C");
            RC_Mode.Add("DB");
            RC_Mode.Add("DE");
            RC_Mode.Add("DD");
            RC_Mode.Add("EB");
            RC_Mode.Add("EE");
            RC_Mode.Add("ED");
            RC_Mode.Add("FB");
            RC_Mode.Add("FE");
            RC_Mode.Add("FD");
            RC_Mode.Add("G");
            // "-1" asks BindTreeData to select the root node instead of a saved condition.
            IniLoad();
            BindTreeData("-1");
        }
        #region 加载Ini节点
        /// <summary>
        /// Has two paths: the root node resets controls to defaults derived from the current
        /// accounting period and the mode, while any other node restores the fields of its saved
        /// condition hash.
        /// </summary>
        private void LoadDataInfo(TreeNode node)
        {
            if (node == null)
                return;
            // The root is recognised by its display text, not by its cndid of -1.
            if (node.Text == "我的账表")
            {
                // Stays -1 if no period item matches, which leaves the combo with no selection.
                int iRow = -1;
                foreach (ListItem item in base.Form.BeginPeriod.Items)
                {
                    // The target text is AcYearPeriod followed by AcPeriod padded to two digits;
                    // `0 + string` concatenates, so AcPeriod 3 gives the suffix "03" while
                    // AcPeriod 11 stays "11".
                    if (item.Text == CarpaClient.SysData.AcYearPeriod + (CarpaClient.SysData.AcPeriod.ToString().Length == 1 ? 0 + CarpaClient.SysData.AcPeriod.ToString() : CarpaClient.SysData.AcPeriod.ToString()))
                    {
                        iRow = base.Form.BeginPeriod.Items.IndexOf(item);
                        break;
                    }
                }
                base.Form.BeginPeriod.SelectedIndex = iRow;
                // Reset so a failed match in the end-period search cannot reuse the begin-period
                // index.
                iRow = -1;
                foreach (ListItem item in base.Form.EndPeriod.Items)
                {
                    if (item.Text == CarpaClient.SysData.AcYearPeriod + (CarpaClient.SysData.AcPeriod.ToString().Length == 1 ? 0 + CarpaClient.SysData.AcPeriod.ToString() : CarpaClient.SysData.AcPeriod.ToString()))
                    {
                        iRow = base.Form.EndPeriod.Items.IndexOf(item);
                        break;
                    }
                }
                base.Form.EndPeriod.SelectedIndex = iRow;
                this.Form.BeginFtype.Text = string.Empty;
                this.Form.BeginFtype.Value = string.Empty;
                this.Form.EndFtype.Text = string.Empty;
                this.Form.EndFtype.Value = string.Empty;
                // For the three balance modes at indices 9–11, the level range is fixed to the
                // last level and locked, as if the end-level box had been clicked.
                if (Mode == RC_Mode[9] || Mode == RC_Mode[10] || Mode == RC_Mode[11])
                {
                    Form.BeginTypeLevel.SelectedIndex = Form.BeginTypeLevel.Items.Count - 1;
                    Form.BeginTypeLevel.IsEnabled = false;
                    Form.EndTypeLevel.IsEnabled = false;
                    Form.FindControl<CheckBox>("EndLevel").IsChecked = true;
                }
                else
                {
                    Form.BeginTypeLevel.SelectedIndex = 0;
                    Form.BeginTypeLevel.IsEnabled = true;
                    Form.EndTypeLevel.IsEnabled = true;
                    Form.FindControl<CheckBox>("EndLevel").IsChecked = false;
                }
                // The end level always defaults to the deepest level, whichever branch ran.
                Form.EndTypeLevel.SelectedIndex = Form.EndTypeLevel.Items.Count - 1;
                this.Form.Btype.Text = string.Empty;
                this.Form.Btype.Value = string.Empty;
                this.Form.Etype.Text = string.Empty;
                this.Form.Etype.Value = string.Empty;
                this.Form.Dtype.Text = string.Empty;
                this.Form.Dtype.Value = string.Empty;
                // -1 clears any multi-column scheme left from a previously selected node.
                Form.MoreZH.SelectedIndex = -1;
                // Modes at indices 2–8 start with Chk3 ticked; the block below can still add to
                // this.
                Form.Chk3.IsChecked = Mode == RC_Mode[3] || Mode == RC_Mode[4] || Mode == RC_Mode[5] || Mode == RC_Mode[6] || Mode == RC_Mode[7] || Mode == RC_Mode[8] || Mode == RC_Mode[2];
                Form.Chk4.IsChecked = Mode == RC_Mode[0];
                // Forces Chk3 on for mode index 0 too, overriding the false computed on the line
                // above.
                if (Mode == RC_Mode[0] || Mode == RC_Mode[9] || Mode == RC_Mode[10] || Mode == RC_Mode[11])//科目余额表及辅助余额表
                {
                    Form.Chk2.IsChecked = true;
                    Form.Chk3.IsChecked = true;
                }
                // Stops here because the root's Data holds only cndid and has none of the saved
                // fields read below.
                return;
            }
            // A non-root node's Data is the condition hash received in BindTreeData.
            IHashObject NodeData = node.Data as IHashObject;
            // Stored periods are one-based (SaveNode writes SelectedIndex + 1), so one is
            // subtracted; a missing key defaults to 0 and yields -1, meaning no selection.
            Form.BeginPeriod.SelectedIndex = NodeData.GetHashObject<int>("periodbegin", 0) - 1;
            Form.EndPeriod.SelectedIndex = NodeData.GetHashObject<int>("periodend", 0) - 1;
            string ftypeIDBegin = NodeData.GetValue<string>("ftypeidbegin", string.Empty);
            this.Form.BeginFtype.Value = ftypeIDBegin;
            // The ID is kept in Value, and the display name is looked up from the client base-info
            // cache by that ID.
            this.Form.BeginFtype.Text = AppUtilsClient.GetbaseInfoCach("ftype", ftypeIDBegin).GetValue<string>("ffullname");
            string ftypeIDEnd = NodeData.GetValue<string>("ftypeidend", string.Empty);
            this.Form.EndFtype.Value = ftypeIDEnd;
            this.Form.EndFtype.Text = AppUtilsClient.GetbaseInfoCach("ftype", ftypeIDEnd).GetValue<string>("ffullname");
            // Level values are also restored by subtracting one from the stored number.
            Form.BeginTypeLevel.SelectedIndex = NodeData.GetHashObject<int>("ftypelevel", 0) - 1;
            Form.EndTypeLevel.SelectedIndex = NodeData.GetHashObject<int>("ftypelevelend", 0) - 1;
            // A stored istail of 1 ticks the end-level box, and the level combos' enabled state
            // then follows it exactly as OnEndLevelClick would.
            Form.FindControl<CheckBox>("EndLevel").IsChecked = NodeData.GetHashObject<int>("istail", 0) == 1;
            if (Form.FindControl<CheckBox>("EndLevel").IsChecked)
            {
                Form.BeginTypeLevel.IsEnabled = false;
                Form.EndTypeLevel.IsEnabled = false;
            }
            else
            {
                Form.BeginTypeLevel.IsEnabled = true;
                Form.EndTypeLevel.IsEnabled = true; 
            }
            string btypeID = NodeData.GetValue<string>("btypeid", string.Empty);
            this.Form.Btype.Value = btypeID;
            this.Form.Btype.Text = AppUtilsClient.GetbaseInfoCach("btype", btypeID).GetValue<string>("bfullname");
            string etypeID = NodeData.GetValue<string>("etypeid", string.Empty);
            this.Form.Etype.Value = etypeID;
            this.Form.Etype.Text = AppUtilsClient.GetbaseInfoCach("etype", etypeID).GetValue<string>("efullname");
            string dtypeID = NodeData.GetValue<string>("dtypeid", string.Empty);
            this.Form.Dtype.Value = dtypeID;
            this.Form.Dtype.Text = AppUtilsClient.GetbaseInfoCach("dtype", dtypeID).GetValue<string>("dfullname");
            // The saved scheme is matched by name, not by ID; the loop does not break, so with
            // duplicate names the last match wins, and no match leaves -1.
            string multCol = NodeData.GetValue<string>("multicolname", string.Empty);
            int mulcount = -1;
            // MoreZH must already have an IList data source here, otherwise the foreach has
            // nothing valid to walk.
            IList MultiColData = Form.MoreZH.DataSource as IList;
            foreach (IHashObject hash in MultiColData)
            {
                if (hash.GetValue<string>("multicolname").Equals(multCol))
                {
                    mulcount = MultiColData.IndexOf(hash);
                }
            }
            Form.MoreZH.SelectedIndex = mulcount;
            // Checks is stored as four pipe-separated flags, for example "1|0|1|0" ticks Chk1 and
            // Chk3; a value with fewer than four parts would fail on the indexing below.
            string[] checks = NodeData.GetValue<string>("checks").Split('|');
            Form.Chk1.IsChecked = checks[0] == "1";
            Form.Chk2.IsChecked = checks[1] == "1";
            Form.Chk3.IsChecked = checks[2] == "1";
            Form.Chk4.IsChecked = checks[3] == "1";
        }
        #endregion

        #region 绑定节点树
        /// <summary>
        /// Fetches the conditions for Mode asynchronously and, in the callback, rebuilds the whole
        /// tree, then selects the node whose cndid matches the argument ("-1" selects the root).
        /// </summary>
        private void BindTreeData(string cndid)
        {
            Service.GetConditions(Mode, delegate(IList Conditions)
            {
                // A null result leaves the existing tree untouched.
                if (Conditions == null) return;
                TreeNodeCollection AccountTrees = new TreeNodeCollection();
                IHashObject CBNode = new HashObject();
                // The root carries cndid -1 so that AccountTreeDel and the "-1" path below can
                // tell it apart from saved conditions.
                CBNode["cndid"] = -1;
                TreeNode RootNode = new TreeNode()
                {
                    Text = "我的账表",
                    Data = CBNode
                };
                RootNode.IsChecked = true;
                AccountTrees.Add(RootNode);

                TreeNodeCollection childNodes = new TreeNodeCollection();
                foreach (IHashObject Hash in Conditions)
                {

                    // Each condition hash becomes a node's Data, so LoadDataInfo later reads the
                    // saved fields straight from it.
                    TreeNode node = new TreeNode() { Text = Hash.GetValue<string>("cndname", string.Empty), Data = Hash };
                    childNodes.Add(node);
                }
                // The root is expanded only when there is at least one saved condition.
                if (childNodes.Count > 0)
                {
                    RootNode.IsExpanded = true;
                }
                RootNode.UpdateChildNodes(childNodes);
                Form.AccountTree.UpdateChildNodes(AccountTrees);
                // The match below compares strings; if no child matches, for example after
                // SaveNode falls back to nodeid 0, no node is selected and the controls keep their
                // current values.
                if (cndid != "-1")
                {
                    // No break: every child with an equal cndid is checked, and the last one
                    // becomes the selection.
                    foreach (var node in AccountTrees[0].ChildNodes)
                    {
                        string cndid1 = (node.Data as IHashObject).GetValue<string>("cndid", string.Empty);
                        if (string.Equals(cndid, cndid1))
                        {
                            node.IsChecked = true;
                            Form.AccountTree.SelectedNode = node;
                            LoadDataInfo(node);
                        }
                    }
                }
                else
                {
                    AccountTrees[0].IsChecked = true;
                    Form.AccountTree.SelectedNode = AccountTrees[0];
                    LoadDataInfo(AccountTrees[0]);
                }
                Form.AccountTree.Focus(true);
            });

        }
        #endregion

        #region 用到的控件
        /// <summary>
        /// Creates the "EndLevel" checkbox and registers it in Form.Controls so FindControl can
        /// find it by name. It then loads the period lists and adjusts labels, visibility and panel
        /// placement for Mode. Mode 0 puts the checkbox in EndLevelPanel, modes 1–11 put it in
        /// TypeLevelPanel, and mode 12 places it in neither panel.
        /// </summary>
        private void IniLoad()
        {
            CheckBox Endbox = new CheckBox() { Name = "EndLevel", Text = "末级科目" };
            Endbox.Click += new EventHandler(OnEndLevelClick);
            this.Form.Controls.Add(Endbox);
            CarpaClient.Common.ReportCommon.LoadPeriod(Form.BeginPeriod, true, true, 0);
            CarpaClient.Common.ReportCommon.LoadPeriod(Form.EndPeriod, true, true, 0);
            // EndTypeLevel is hidden by default and only mode 0 shows it; that visibility later
            // decides the branch in OnEndLevelClick, the level check in DoOK and the EndLevel key
            // in CopyData.
            Form.EndTypeLevel.SelectedIndex = Form.EndTypeLevel.ItemCount - 1;
            Form.EndTypeLevel.IsVisible = false;
            // Only this mode shows a level range (begin and end) and hides the auxiliary panel.
            if (Mode == RC_Mode[0])///科目余额表
            {
                Form.V4.IsVisible = false;
                this.Form.AuxiliaryPanel.IsVisible = false;
                Form.EndTypeLevel.IsVisible = true;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有余额";
                Form.Chk3.Text = "只显示有发生";
                Form.Chk4.Text = "显示科目小计";
                this.Form.EndLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 215;
            }
            else if (Mode == RC_Mode[1])//试算平衡表
            {
                Form.V4.IsVisible = false;
                this.Form.AuxiliaryPanel.IsVisible = false;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk3.Text = "包括无发生科目";
                this.Form.Chk2.IsVisible = false;
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 200;
            }
            else if (Mode == RC_Mode[2])//序时账
            {
                Form.V4.IsVisible = false;
                this.Form.AuxiliaryPanel.IsVisible = false;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "包括本年无发生科目";
                Form.Chk3.Text = "显示对方科目";
                Form.Chk4.Text = "包括本期无发生科目";
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 195;
            }
            else if (Mode == RC_Mode[3])//往来明细账
            {
                // Modes 3–11 show the auxiliary panel with exactly one of Btype, Etype or Dtype
                // visible, which decides the single ID key CopyData writes.
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Btype.IsVisible = true;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk2.IsVisible = false;
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[4])//职员往来
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Etype.IsVisible = true;
                Form.Etype.Text = "职员全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk2.IsVisible = false;
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[5])//部门往来
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Dtype.IsVisible = true;
                Form.Dtype.Text = "部门全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk2.IsVisible = false;
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[6])//辅助明细账
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Btype.IsVisible = true;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有发生";
                Form.Chk3.Text = "显示对方科目";
                Form.Chk4.Text = "包括本期无发生科目";
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[7])//职员明细账
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Etype.IsVisible = true;
                Form.Etype.Text = "职员全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有发生";
                Form.Chk3.Text = "显示对方科目";
                Form.Chk4.Text = "包括本期无发生科目";
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[8])//辅助明细账
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Dtype.IsVisible = true;
                Form.Dtype.Text = "部门全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有发生";
                Form.Chk3.Text = "显示对方科目";
                Form.Chk4.Text = "包括本期无发生科目";
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[9])//往来余额表
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Btype.IsVisible = true;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有余额";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[10])//职员往来余额表
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Etype.IsVisible = true;
                Form.Etype.Text = "职员全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有余额";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[11])//辅助余额表
            {
                this.Form.AuxiliaryPanel.IsVisible = true;
                Form.Dtype.IsVisible = true;
                Form.Dtype.Text = "部门全名";
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "只显示有余额";
                Form.Chk3.Text = "只显示有发生";
                this.Form.Chk4.IsVisible = false;
                this.Form.TypeLevelPanel.Items.Add(Endbox);
                this.Form.AccountTree.Height = 287;
            }
            else if (Mode == RC_Mode[12])//多栏明细账
            {
                // Mode 12 hides all subject and level controls and shows the multi-column scheme
                // setup; CopyData therefore skips the subject and level keys and writes MultiColID
                // instead.
                this.Form.AuxiliaryPanel.Caption = string.Empty;
                this.Form.MultiColSet.IsVisible = true;
                this.Form.AuxiliaryPanel.IsVisible = true;
                this.Form.TypeLevelPanel.IsVisible = false;
                this.Form.EndLevelPanel.IsVisible = false;
                this.Form.V1.IsVisible = false;
                this.Form.V2.IsVisible = false;
                this.Form.V3.IsVisible = false;
                this.Form.BeginFtypePanel.IsVisible = false;
                this.Form.EndFtypePanel.IsVisible = false;
                this.Form.BeginFtype.IsVisible = false;
                this.Form.EndFtype.IsVisible = false;
                this.Form.BeginTypeLevel.IsVisible = false;
                this.Form.EndTypeLevel.IsVisible = false;
                Form.Chk1.Text = "包括未记账凭证";
                Form.Chk2.Text = "无发生额不显示"; 
                Form.Chk3.Text = "无发生且无余额不显示";
                // Widened, presumably to fit the longer label.
                Form.Chk3.Width = 200;
                this.Form.Chk4.IsVisible = false;
                this.Form.AccountTree.Height = 150;
            }
        }
        /// <summary>
        /// When ticked, the level selection is forced and both combos are locked. With a visible
        /// end combo (mode 0) the range becomes first..last level; with only the begin combo it
        /// jumps to the last level. Unticking only re-enables the combos and keeps their
        /// selections.
        /// </summary>
        internal void OnEndLevelClick(object sender, EventArgs e)
        {
            if (Form.FindControl<CheckBox>("EndLevel").IsChecked)
            {
                if (Form.EndTypeLevel.IsVisible)
                    Form.BeginTypeLevel.SelectedIndex = 0;
                else
                    Form.BeginTypeLevel.SelectedIndex = (Form.BeginTypeLevel.DataSource as IList).Count - 1;
                // Index of the last item in the level list, i.e. the deepest level.
                Form.EndTypeLevel.SelectedIndex = (Form.EndTypeLevel.DataSource as IList).Count - 1;
                Form.BeginTypeLevel.IsEnabled = false;
                Form.EndTypeLevel.IsEnabled = false;
            }
            else
            {
                Form.BeginTypeLevel.IsEnabled = true;
                Form.EndTypeLevel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Runs the validations in order (period order, subject code order, multi-column scheme in
        /// mode 12, level order), then fills ResultData and lets the form finish its OK step.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            // Compares the period texts as integers; texts that are not numeric would make
            // Convert.ToInt32 throw rather than report this message.
            UIUtils.CheckError(Convert.ToInt32(Form.BeginPeriod.Text) > Convert.ToInt32(Form.EndPeriod.Text), "开始期间不能大于结束期间！");
            string beginFtype = Form.BeginFtype.Value.ToString();
            string endFtype = Form.EndFtype.Value.ToString();
            // The subject order is checked only when both ends are chosen; an open-ended range
            // passes.
            if (!string.IsNullOrEmpty(beginFtype) && !string.IsNullOrEmpty(endFtype))
            {
                // Subjects are ordered by their fusercode from the base-info cache, compared as
                // strings, so a begin code sorting after the end code is rejected.
                UIUtils.CheckError(string.Compare(CarpaClient.AppUtilsClient.GetbaseInfoCach("ftype", beginFtype).GetValue<string>("fusercode"), CarpaClient.AppUtilsClient.GetbaseInfoCach("ftype", endFtype).GetValue<string>("fusercode")) == 1, "开始科目不能大于结束科目！");
            }
            if (Mode == RC_Mode[12])//多栏明细账
            {
                UIUtils.CheckError(Form.MoreZH.SelectedIndex == -1, "请选择多栏账方案！");
                // Asks the service synchronously whether the selected scheme's multicolid still
                // exists, and names the scheme in the message when it does not.
                UIUtils.CheckError(Service.CheckMultiCol((Form.MoreZH.SelectedItem as IHashObject).GetValue<string>("multicolid", string.Empty)), string.Format("多栏账【{0}】已被删除请重新选择！", (Form.MoreZH.SelectedItem as IHashObject).GetValue<string>("multicolname", string.Empty)));
            }
            if (Form.EndTypeLevel.IsVisible)
            {
                // Level indexes follow level depth, so a begin index above the end index means an
                // inverted range.
                UIUtils.CheckError(Form.BeginTypeLevel.SelectedIndex > Form.EndTypeLevel.SelectedIndex, "开始级次不能大于结束级次！");
            }
            // ResultData is filled before Form.DoOk so it is complete when the form's OK
            // processing runs.
            CopyData();
            Form.DoOk();
        }

        /// <summary>
        /// Each section runs only when its control is visible, so the key set in ResultData depends
        /// on the mode. ResultType is built alongside as a readable summary, with a full-width
        /// double space between sections.
        /// </summary>
        private void CopyData()
        {
            if (Form.BeginPeriod.IsVisible)
            {
                // Builds a label from the two period texts, giving "{begin}月 至 {end}月".
                ResultData["ResultProid"] = string.Format("{0}月 至 {1}月", Form.BeginPeriod.Text, Form.EndPeriod.Text);
                ResultData["PeriodStart"] = Form.BeginPeriod.Text;
                ResultData["PeriodEnd"] = Form.EndPeriod.Text;
            }
            string ResultType = string.Empty;
            if (Form.Btype.IsVisible)
            {
                string btypeID = Form.Btype.Value.ToString();
                ResultType = string.IsNullOrEmpty(btypeID) ? ResultType + "往来单位：全部单位" : ResultType + "往来单位：" + Form.Btype.Text;
                // An empty selection is written as "00000" and the summary reads as all units; the
                // Etype and Dtype sections below follow the same pattern.
                ResultData["btypeid"] = (string.IsNullOrEmpty(btypeID) ? "00000" : btypeID);
            }
            if (Form.Etype.IsVisible)
            {
                if (!string.IsNullOrEmpty(ResultType))
                {
                    // The separator goes in only when an earlier section already produced text.
                    ResultType += "　　";
                }
                string etypeID = Form.Etype.Value.ToString();
                ResultType = string.IsNullOrEmpty(etypeID) ? ResultType + "职  员：全部职员" : ResultType + "职  员：" + Form.Etype.Text;
                ResultData["etypeid"] = (string.IsNullOrEmpty(etypeID) ? "00000" : etypeID);
            }
            if (Form.Dtype.IsVisible)
            {
                if (!string.IsNullOrEmpty(ResultType))
                {
                    ResultType += "　　";
                }
                string dtypeID = Form.Dtype.Value.ToString();
                ResultType = string.IsNullOrEmpty(dtypeID) ? ResultType + "部  门：全部部门" : ResultType + "部  门：" + Form.Dtype.Text;
                ResultData["dtypeid"] = (string.IsNullOrEmpty(dtypeID) ? "00000" : dtypeID);
            }
            if (Form.MoreZH.IsVisible)
            {
                if (!string.IsNullOrEmpty(ResultType))
                {
                    ResultType += "　　";
                }
                // Nothing is written for the scheme when none is selected.
                if (Form.MoreZH.SelectedIndex >= 0)
                {
                    string MultName = (Form.MoreZH.SelectedItem as IHashObject).GetHashObject<string>("multicolname", string.Empty);
                    ResultType = string.IsNullOrEmpty(MultName) ? ResultType + "多栏账：全部多栏账" : ResultType + "多栏账：" + MultName;
                    // An empty scheme name yields ID 0 together with the "all schemes" summary
                    // text.
                    int Multid = string.IsNullOrEmpty(MultName) ? 0 : (Form.MoreZH.SelectedItem as IHashObject).GetHashObject<int>("multicolid", 0);
                    ResultData["MultiColID"] = Multid;
                }
            }
            if (Form.BeginFtype.IsVisible)
            {
                if (!string.IsNullOrEmpty(ResultType))
                {
                    ResultType += "　　";
                }
                // The begin and end subjects are appended back to back, with no separator between
                // them.
                ResultType = ResultType + "开始科目：" + Form.BeginFtype.Text;
                ResultData["startAtypeid"] = Form.BeginFtype.Value.ToString();
                ResultType = ResultType + "结束科目：" + Form.EndFtype.Text;
                ResultData["endAtypeid"] = Form.EndFtype.Value.ToString();
            }
            if (Form.BeginTypeLevel.IsVisible)
            {
                // Stores the level's display text, not its index.
                ResultData["typeLevel"] = Form.BeginTypeLevel.Text;
                if (Form.EndTypeLevel.IsVisible)
                {
                    ResultData["EndLevel"] = Form.EndTypeLevel.Text;
                }
                // Convert.ToInt32 turns the checkbox state into 1 or 0.
                ResultData["istail"] = Convert.ToInt32(Form.FindControl<CheckBox>("EndLevel").IsChecked);
            }
            if (Form.Chk1.IsVisible)
            {
                ResultData["chk1"] = Convert.ToInt32(Form.Chk1.IsChecked);
            }
            if (Form.Chk2.IsVisible)
            {
                ResultData["chk2"] = Convert.ToInt32(Form.Chk2.IsChecked);
            }
            if (Form.Chk3.IsVisible)
            {
                ResultData["chk3"] = Convert.ToInt32(Form.Chk3.IsChecked);
            }
            if (Form.Chk4.IsVisible)
            {
                ResultData["chk4"] = Convert.ToInt32(Form.Chk4.IsChecked);
            }
            // Mode and the summary are written in every mode, whichever controls are visible.
            ResultData["Mode"] = this.Mode;
            ResultData["ResultType"] = ResultType;
        }
        /// <summary>
        /// 添加账表
        /// </summary>
        internal void AccountTreeAdd(object sender, System.EventArgs e)
        {
            // The new name combines the root text with a service-supplied name for the mode;
            // nodeid 0 marks a new record.
            string nodetext = string.Format("我的账表{0}", Service.GetConditionName(Mode));
            SaveNode(0, nodetext);
        }

        private void SaveNode(int nodeid, string nodename)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(nodename), "请选择需要保存的账表名称！");
            // Blocks saving under the root's own text, including the root itself picked in
            // AccountTreeSave.
            UIUtils.CheckError(nodename.Trim() == "我的账表", "不能保存系统默认的账表名称，请重新选择！");
            int multiColId = 0;
            // With a visible scheme selection the scheme's multicolid is stored; otherwise the raw
            // SelectedIndex is stored, for example -1 after the root reset cleared MoreZH.
            multiColId = Form.MoreZH.IsVisible && Form.MoreZH.SelectedIndex >= 0 ? (Form.MoreZH.SelectedItem as IHashObject).GetHashObject<int>("multicolid", 0) : Form.MoreZH.SelectedIndex;
            IHashObject Ihash = new HashObject();
            Ihash["cMode"] = nodeid;
            Ihash["cndType"] = Mode;
            Ihash["cndName"] = nodename;
            // Periods are saved one-based and -1 means none; LoadDataInfo reverses this by
            // subtracting one.
            Ihash["periodBegin"] = Form.BeginPeriod.SelectedIndex == -1 ? -1 : Form.BeginPeriod.SelectedIndex + 1;
            Ihash["periodEnd"] = Form.EndPeriod.SelectedIndex == -1 ? -1 : Form.EndPeriod.SelectedIndex + 1;
            // A subject is validated and saved only when both its text and ID are non-empty;
            // otherwise an empty string is saved.
            if (!string.IsNullOrEmpty(Form.BeginFtype.Text) && !string.IsNullOrEmpty(Form.BeginFtype.Value.ToString()))//如果被复制页面科目不为空
            {
                UIUtils.CheckError(Service.Ischeckdel("F", Form.BeginFtype.Value.ToString()), "开始科目不存在或是已经被删除，请重新选择！");//验证所选中的科目是否有
                Ihash["FtypeidBegin"] = Form.BeginFtype.Value.ToString();
            }
            else
            {
                Ihash["FtypeidBegin"] = string.Empty;
            }
            if (!string.IsNullOrEmpty(Form.EndFtype.Text) && !string.IsNullOrEmpty(Form.EndFtype.Value.ToString()))//如果被复制页面科目不为空
            {
                UIUtils.CheckError(Service.Ischeckdel("F", Form.EndFtype.Value.ToString()), "结束科目不存在或是已经被删除，请重新选择！");//验证所选中的科目是否有
                Ihash["FtypeidEnd"] = Form.EndFtype.Value.ToString();
            }
            else
            {
                Ihash["FtypeidEnd"] = string.Empty;
            }
            int num = 0;
            // The level's flevel text is parsed as a number, and a non-numeric value is saved as
            // -1; a level must be selected, since SelectedItem is dereferenced.
            Ihash["FtypeLevel"] = int.TryParse((Form.BeginTypeLevel.SelectedItem as IHashObject).GetValue<string>("flevel", string.Empty), out num) ? num : -1;
            int num1 = 0;
            Ihash["EndLevel"] = int.TryParse((Form.EndTypeLevel.SelectedItem as IHashObject).GetValue<string>("flevel", string.Empty), out num1) ? num1 : -1;
            Ihash["isTail"] = Form.FindControl<CheckBox>("EndLevel").IsChecked ? 1 : 0;
            if (!string.IsNullOrEmpty(Form.Btype.Text) && !string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                UIUtils.CheckError(Service.Ischeckdel("B", Form.Btype.Value.ToString()), "往来单位不存在或是已经被删除，请重新选择！");
                Ihash["Btypeid"] = Form.Btype.Value.ToString();
            }
            else
            {
                Ihash["Btypeid"] = string.Empty;
            }
            if (!string.IsNullOrEmpty(Form.Etype.Text) && !string.IsNullOrEmpty(Form.Etype.Value.ToString()))
            {
                UIUtils.CheckError(Service.Ischeckdel("E", Form.Etype.Value.ToString()), "职员不存在或是已经被删除，请重新选择！");
                Ihash["Etypeid"] = Form.Etype.Value.ToString();
            }
            else
            {
                Ihash["Etypeid"] = string.Empty;
            }
            if (!string.IsNullOrEmpty(Form.Dtype.Text) && !string.IsNullOrEmpty(Form.Dtype.Value.ToString()))
            {
                UIUtils.CheckError(Service.Ischeckdel("D", Form.Dtype.Value.ToString()), "部门不存在或是已经被删除，请重新选择！");
                Ihash["Dtypeid"] = Form.Dtype.Value.ToString();
            }
            else
            {
                Ihash["Dtypeid"] = string.Empty;
            }
            // Produces the "a|b|c|d" flag string that LoadDataInfo splits back into Chk1–Chk4, for
            // example ticked, unticked, ticked, unticked gives "1|0|1|0".
            Ihash["Checks"] = string.Format("{0}|{1}|{2}|{3}", Convert.ToInt32(Form.Chk1.IsChecked),
                Convert.ToInt32(Form.Chk2.IsChecked), Convert.ToInt32(Form.Chk3.IsChecked), Convert.ToInt32(Form.Chk4.IsChecked));
            Ihash["MultiColID"] = multiColId;
            IHashObject RetHash = Service.SaveCondition(Ihash);
            // Any result other than "0" shows an alert and returns without rebuilding the tree.
            if (RetHash.GetValue<string>("result", string.Empty) != "0")
            {
                UIUtils.CheckAlert(true, "数据库操作失败，请稍候再试！");
                return;
            }
            // Prefers the ID the service returns; when it is missing, the passed nodeid is used,
            // which for a new node (0) matches no child.
            this.BindTreeData(string.IsNullOrEmpty(RetHash.GetValue<string>("@cndid", string.Empty)) ? nodeid.ToString() : RetHash.GetValue<string>("@cndid", string.Empty));
        }
        /// <summary>
        /// 修改账表
        /// </summary>
        internal void AccountTreeMod(object sender, System.EventArgs e)
        {
            // Nothing happens when no node is selected, unlike delete and save, which report an
            // error.
            TreeNode curNode = Form.AccountTree.SelectedNode;
            if (curNode == null) return;
            string nodeName = curNode.Text;
            UIUtils.CheckError(nodeName == "我的账表", "此节点为默认账表，不允许修改！");
            // The existing cndid is passed to SaveNode, so the record is saved under the new name
            // with the current control values.
            int cndid = (curNode.Data as IHashObject).GetHashObject<int>("cndid", 0);
            AccountTreeModifyAction action = new AccountTreeModifyAction();
            action.PageParams["NodeName"] = nodeName;
            action.PageParams["Mode"] = this.Mode;
            action.PageParams["cndid"] = cndid;
            action.ExecuteModal();
            // The rename dialog supplies NewName; saving happens only through its Ok event.
            action.Form.Ok += (sender1, e1) =>
                {
                    SaveNode(cndid, action.NewName);
                };
        }

        /// <summary>
        /// 删除账表
        /// </summary>
        internal void AccountTreeDel(object sender, System.EventArgs e)
        {
            TreeNode node = Form.AccountTree.SelectedNode;
            // The message covers the case where no node is selected.
            UIUtils.CheckError(node == null, "请选择要删除的账表名称！");
            string nodeName = node.Text;
            int cndid = (node.Data as IHashObject).GetHashObject<int>("cndid", 0);
            // The root is refused both by its text and by its cndid of -1.
            UIUtils.CheckError(nodeName == "我的账表" || cndid == -1, "不能删除系统默认账表名称！");
            // The neighbour is taken before deletion so the tree can reselect it afterwards: the
            // previous sibling, or the root when the first child is deleted.
            TreeNode nearNode = GetNearNode("up", node);
            GraspMessageBox.ConfirmOk(string.Format("您确定要删除账表:\n{0}？", nodeName), () =>
            {
                // Deletion and rebinding happen only after the user confirms.
                Service.DelCondition(cndid);
                BindTreeData((nearNode.Data as IHashObject).GetValue<string>("cndid", string.Empty));
            });
        }

        /// <summary>
        /// Returns the sibling before ("up", case-insensitive) or after the node; when that index
        /// falls outside the children it returns the parent, and null for a node with no parent.
        /// Example: with three children, "down" from index 2 gives 3, which is out of range, so the
        /// parent is returned.
        /// </summary>
        private TreeNode GetNearNode(string type, TreeNode node)
        {
            int num = 0;
            TreeNode parentNode = node.ParentNode;
            if (parentNode == null) return null;
            int index = parentNode.ChildNodes.IndexOf(node);
            num = (type.ToLower() == "up" ? index - 1 : index + 1);
            if (num < 0 || num > parentNode.ChildNodes.Count - 1)
            {
                return parentNode;
            }
            else
            {
                return parentNode.ChildNodes[num];
            }
        }

        /// <summary>
        /// Overwrites the selected saved condition with the current control values, keeping its
        /// name and cndid.
        /// </summary>
        internal void AccountTreeSave(object sender, System.EventArgs e)
        {
            TreeNode curNode = Form.AccountTree.SelectedNode;
            UIUtils.CheckError(curNode == null, "请选择要保存的账表名称！");
            string nodeName = curNode.Text;
            int cndid = (curNode.Data as IHashObject).GetHashObject<int>("cndid", 0);
            SaveNode(cndid, nodeName);
        }
        /// <summary>
        /// Selecting a node reloads the controls from it; a cleared selection leaves them
        /// unchanged.
        /// </summary>
        internal void OnAccountTreeSelectionChanged(object sender, System.EventArgs e)
        {
            if (Form.AccountTree.SelectedNode == null)
                return;
            LoadDataInfo(Form.AccountTree.SelectedNode);
        }
        /// <summary>
        /// Remembers the selected scheme's multicolid ("1" when none is selected) and opens the
        /// scheme setup dialog. When that dialog closes, it refetches the scheme list and reselects
        /// the remembered ID, so edits made in the dialog show up in MoreZH.
        /// </summary>
        internal void DoMoreZHSet(object sender, EventArgs e)
        {
            int index = Form.MoreZH.SelectedIndex;
            string FcmID = index == -1 ? "1" : (Form.MoreZH.SelectedItem as IHashObject).GetValue<string>("multicolid", string.Empty);
            SetAccountsAction action = new SetAccountsAction();
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                
                // The list is replaced entirely, so a removed scheme disappears and the selection
                // falls back to -1.
                Service.GetMultiCol(MultiColData =>
                {
                    Form.MoreZH.DataSource = MultiColData;
                    int mulcount = -1;
                    foreach (IHashObject hash in MultiColData)
                    {
                        // IDs are compared as strings; the loop does not break, so the last
                        // matching entry is selected.
                        if (hash.GetValue<string>("multicolid").Equals(FcmID))
                        {
                            mulcount = MultiColData.IndexOf(hash);
                        }
                    }
                    Form.MoreZH.SelectedIndex = mulcount;
                });
            };
        }
        #endregion
    }

}
