using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClientScheme.Report
{
    /// <summary>
    /// The base of the report pages that load their own form (CreateForm) and build their grids
    /// themselves: the page names the right that guards it (Limit, LimitType) and the topic of
    /// its help (HelpFileName), as the other report pages (ReportPage) do.
    /// </summary>
    public abstract class ReportBase<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : PageServiceProxy, new()
    {
        protected ReportBase()
        {
        }

        protected ReportBase(TForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Hands the report's right to the form's hidden fields, where the form has them, as
        /// ReportPage does, so that the server's query checks it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            HiddenField limit = Form.FindControl<HiddenField>("limit");
            if (limit != null)
            {
                limit.Value = Limit();
            }
            HiddenField limitType = Form.FindControl<HiddenField>("limittype");
            if (limitType != null)
            {
                limitType.Value = LimitType();
            }
        }

        /// <summary>
        /// The number of the right that guards the report; -1 for none.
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
    }
}
