// Written after FloatingImgTestAction (the test page action beside it), the form TestClockForm, TestClockServiceProxy
// and ClockControl (its IsVisible).
namespace CarpaClient.Test
{
    /// <summary>
    /// 时钟控件测试页（菜单 TestClock 打开 Test/TestClock.gaml）：页上两个时钟，按钮切换两者的显示。
    /// </summary>
    public class TestClockAction : Galbenia.Windows.Controls.PageAction<TestClockForm, CarpaServer.Test.Proxy.TestClockServiceProxy>
    {
        public TestClockAction(TestClockForm form)
            : base(form)
        {
        }

        public TestClockAction()
        {
        }

        protected override TestClockForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<TestClockForm>(@"Test/TestClock.gaml");
        }

        /// <summary>
        /// 显示的时钟隐藏，隐藏的显示。
        /// </summary>
        public void xaml(object sender, System.EventArgs e)
        {
            Form.clock1.IsVisible = !Form.clock1.IsVisible;
            Form.clock2.IsVisible = !Form.clock2.IsVisible;
        }
    }
}
