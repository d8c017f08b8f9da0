using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClientScheme.Report
{
    /// <summary>
    /// What the report pages share: the page loads its form (TForm, from its view), whose grid
    /// pages through the rows that the page service (TProxy) returns for PageParams. Initialize
    /// adds the page's columns (AppendGridColumns, and AppendGrid2Columns for a second grid), notes its right (Limit, LimitType) in the
    /// form for printing, lets the page build its controls (InitPage) and show or hide its tree
    /// (IsShowTree), and lists the query conditions named by PageParams["lable"] (UpdateLable).
    /// </summary>
    public abstract class ReportPage<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : PageServiceProxy, new()
    {
        /// <summary>
        /// The grid shows the rows of a category tree (a category row opens its children)
        /// rather than a flat list.
        /// </summary>
        public bool isTree;

        readonly string view;

        protected ReportPage(string view)
        {
            this.view = view;
        }

        public TForm MainForm
        {
            get { return Form; }
        }

        /// <summary>
        /// The report's grid (the form's control "Grid"), as the pages name it.
        /// </summary>
        protected XWGrid Grid
        {
            get { return Form.GetControl<XWGrid>("Grid"); }
        }

        /// <summary>
        /// This client's id (CarpaClient.MainAction.AppGuid), as the pages name it through MainAction.
        /// </summary>
        public Guid AppGuid
        {
            get { return CarpaClient.MainAction.AppGuid; }
        }

        /// <summary>
        /// The page's own service, as the pages name it.
        /// </summary>
        protected TProxy SelfService
        {
            get { return Service; }
        }

        /// <summary>
        /// The form's control of that name; null for none.
        /// </summary>
        protected object FindControl(string name)
        {
            return Form.FindControl(name);
        }

        /// <summary>
        /// The page's own action, which the form's events and the pages it opens report to.
        /// </summary>
        public ReportPage<TForm, TProxy> MainAction
        {
            get { return this; }
        }

        protected override TForm CreateForm()
        {
            return GamlReader.LoadForm<TForm>(view);
        }

        /// <summary>
        /// The columns of the grid, in order.
        /// </summary>
        protected abstract IList<Column> AppendGridColumns();

        /// <summary>
        /// Adds the columns of the second grid (Grid2), for the pages that show detail lines in
        /// it; the others have none.
        /// </summary>
        public virtual void AppendGrid2Columns()
        {
        }

        /// <summary>
        /// Sets the title and adds the page's own controls and handlers.
        /// </summary>
        protected abstract void InitPage();

        /// <summary>
        /// The number of the right that guards the report (printing checks it); -1 for none.
        /// </summary>
        public virtual int Limit()
        {
            return -1;
        }

        /// <summary>
        /// The kind of right that Limit() guards; LIMIT_NULL for none.
        /// </summary>
        public virtual OperatorLimit LimitType()
        {
            return OperatorLimit.LIMIT_NULL;
        }

        /// <summary>
        /// The topic of the help file that the help button opens.
        /// </summary>
        public virtual string HelpFileName()
        {
            return Form.Title;
        }

        /// <summary>
        /// Whether the page shows the goods' quantities in their second unit too.
        /// </summary>
        public virtual bool IsShowUnit2()
        {
            return false;
        }

        /// <summary>
        /// Shows or hides the base information tree beside the grid.
        /// </summary>
        public virtual void IsShowTree()
        {
        }

        /// <summary>
        /// Queries the page shown again with PageParams.
        /// </summary>
        public virtual void RefreshGridPage()
        {
            XWGrid grid = Form.GetControl<XWGrid>("Grid");
            grid.Pager.RefreshPage(PageParams, grid.Pager.PageIndex);
        }

        /// <summary>
        /// Runs once the form is shown.
        /// </summary>
        public virtual void DoPageLoaded()
        {
        }

        /// <summary>
        /// Fills the detail rows that the report prints.
        /// </summary>
        public virtual void DoInitDetailList(Form form, ReportInitDetailListEventArgs e)
        {
        }

        private bool initializing;

        public override void Initialize()
        {
            base.Initialize();
            // Pages that read their parameters in Initialize call it again from AppendGridColumns.
            if (initializing) return;
            initializing = true;
            XWGrid grid = Form.GetControl<XWGrid>("Grid");
            foreach (Column column in AppendGridColumns())
            {
                grid.Columns.Add(column);
            }
            AppendGrid2Columns();
            Form.GetControl<HiddenField>("limit").Value = Limit();
            Form.GetControl<HiddenField>("limittype").Value = LimitType();
            InitPage();
            IsShowTree();
            UpdateLable(PageParams);
            ReportAction report = Form.FindControl<ReportAction>("PrintReport");
            if (report != null)
            {
                report.PageParams = PageParams;
                report.InitDetailList += delegate(object sender, ReportInitDetailListEventArgs e) { DoInitDetailList(Form, e); };
            }
            Form.Loaded += delegate { DoPageLoaded(); };
        }

        /// <summary>
        /// Shows the query conditions that PageParams["lable"] names, with the values and
        /// captions of conditions (as the condition dialog returns them: "begindate",
        /// "pfullname"/"plable", ...), each as a label in the form's third row.
        /// </summary>
        public void UpdateLable(IHashObject conditions)
        {
            List<InputUnit> units = PageParams.GetValue<List<InputUnit>>("lable", null);
            PanelBase row = Form.FindControl<PanelBase>("ThirdLeft");
            if (units == null || conditions == null || row == null) return;
            foreach (InputUnit unit in units)
            {
                string name = "Lable" + unit;
                string caption, text;
                if (!LableText(unit, conditions, out caption, out text)) continue;
                TextLabel label = Form.FindControl<TextLabel>(name);
                if (label == null)
                {
                    label = new TextLabel { Name = name, Width = 180 };
                    Form.Controls.Add(label);
                    row.Items.Add(label);
                }
                label.Label = caption + ":";
                label.Text = text;
            }
        }

        /// <summary>
        /// The caption and text of a condition's label; false when conditions holds no value of
        /// the unit.
        /// </summary>
        internal static bool LableText(InputUnit unit, IHashObject conditions, out string caption, out string text)
        {
            caption = text = null;
            string selector = InputBasePageAction.SelectorName(unit);
            if (selector == null)
            {
                string key = unit.ToString().ToLower();
                if (!key.Contains("date") && key != "日期" && key != "日期区间") return false;
                string begin = conditions.GetValue<string>("begindate", "");
                string end = conditions.GetValue<string>("enddate", "");
                if (begin == "" && end == "") return false;
                caption = "日期";
                text = end == "" ? begin : begin + " 至 " + end;
                return true;
            }
            string lower = selector.ToLower();
            int at = lower.IndexOf("type", StringComparison.Ordinal);
            string prefix = lower.Substring(0, at), suffix = lower.Substring(at + 4);
            if (!conditions.ContainsKey(prefix + "fullname" + suffix)) return false;
            text = conditions.GetValue<string>(prefix + "fullname" + suffix, "");
            caption = conditions.GetValue<string>(prefix + "lable" + suffix, selector).Trim();
            return true;
        }
    }

    /// <summary>
    /// A report of a grid with its paging bar, the base information tree and the query bars
    /// (ReportBasePageForm).
    /// </summary>
    public abstract class ReportPage<TProxy> : ReportPage<ReportBasePageForm, TProxy>
        where TProxy : PageServiceProxy, new()
    {
        protected ReportPage()
            : base("Report/ReportBasePage.gaml")
        {
        }
    }

    /// <summary>
    /// A report whose grid the user edits and saves (BaseReportBasePageForm).
    /// </summary>
    public abstract class BaseReportPage<TProxy> : ReportPage<BaseReportBasePageForm, TProxy>
        where TProxy : PageServiceProxy, new()
    {
        protected BaseReportPage()
            : base("Report/BaseReportBasePage.gaml")
        {
        }
    }

    /// <summary>
    /// A report whose grid shows its rows as a tree (TreeReportBasePageForm).
    /// </summary>
    public abstract class TreeReportPage<TProxy> : ReportPage<TreeReportBasePageForm, TProxy>
        where TProxy : PageServiceProxy, new()
    {
        protected TreeReportPage()
            : base("Report/TreeReportBasePage.gaml")
        {
        }
    }

    /// <summary>
    /// What the report pages do with their base information tree.
    /// </summary>
    public class ReportBasePageAction
    {
        /// <summary>
        /// The node, at any depth below nodes, whose data has this id; null for none.
        /// </summary>
        public TreeNode FindNode(TreeNodeCollection nodes, string id)
        {
            foreach (TreeNode node in nodes)
            {
                IHashObject data = node.Data as IHashObject;
                if (data != null && data.GetValue<string>("id") == id) return node;
                TreeNode found = FindNode(node.ChildNodes, id);
                if (found != null) return found;
            }
            return null;
        }
    }
}
