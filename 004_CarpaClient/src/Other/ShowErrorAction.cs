using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Other
{
    /// <summary>
    /// 序列号等出错时的提示页：打开者以 PageParams 交给它单据(tmpId)、错误号(erroNum / errorNum)、
    /// 仓库(ktypeid)与检查方式(cmode)。
    /// </summary>
    public class ShowErrorAction : PageAction<ShowErrorForm, ShowErrorServiceProxy>
    {
        public ShowErrorAction() : base() { }
        public ShowErrorAction(ShowErrorForm form) : base(form) { }
    }

    /// <summary>
    /// 出错提示页的窗体。
    /// </summary>
    public class ShowErrorForm : Form
    {
    }
}
