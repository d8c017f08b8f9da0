using System.Windows.Forms;

namespace ImportAX
{
    /// <summary>
    /// 导入时的等待窗口，导入结束后由导入线程关闭
    /// </summary>
    public class progressBar : Form
    {
        public progressBar()
        {
            ProgressBar bar = new ProgressBar();
            bar.Style = ProgressBarStyle.Marquee;
            bar.Dock = DockStyle.Fill;
            Controls.Add(bar);
            ClientSize = new System.Drawing.Size(300, 23);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "正在导入...";
        }
    }
}
