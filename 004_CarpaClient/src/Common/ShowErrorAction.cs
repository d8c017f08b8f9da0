using System.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 序列号等出错时的提示页：打开者以 PageParams 交给它单据(tmpId)、错误号(erroNum / errorNum)、
    /// 仓库(ktypeid)与检查方式(cmode)；页上列出出错的明细(如序列号 snno)，关闭后打开者以 ReturnData 读回。
    /// </summary>
    public class ShowErrorAction : PageAction<ShowErrorForm, ShowErrorServiceProxy>
    {
        public ShowErrorAction() : base() { }
        public ShowErrorAction(ShowErrorForm form) : base(form) { }

        /// <summary>页上列出的出错明细。</summary>
        public IList ReturnData
        {
            get { return (Form.Grid == null ? null : Form.Grid.DataSource) ?? new ArrayList(); }
        }
    }

    /// <summary>
    /// 出错提示页的窗体：出错明细的表格。
    /// </summary>
    public class ShowErrorForm : Form
    {
        internal DataGrid Grid;

        protected override void InitializeAction()
        {
            Grid = GetControl<DataGrid>("Grid");
        }
    }
}
