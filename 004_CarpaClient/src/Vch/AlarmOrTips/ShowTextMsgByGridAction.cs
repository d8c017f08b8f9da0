/*
 * Builds the two heading lines shown above a grid of problems found in a bill. The wording depends
 * on the MsgType and flag page parameters.
 */
namespace CarpaClient.Vch.AlarmOrTips
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Vch.AlarmOrTips.Proxy;

    public class ShowTextMsgByGridAction : PageAction<ShowTextMsgByGridForm, ShowTextMsgByGridServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string str = "单据中存在以下问题:";
            string str2 = "请问是否继续{0}？[确定] 则继续{0}，[取消] 则退到单据编辑。";
            string str3 = "保存";
            // The Alarm wording says the action cannot go ahead and only offers to return. The
            // other wording asks whether to continue.
            if (base.PageParams.GetValue<string>("MsgType", "") == "Alarm")
            {
                str = "单据中存在以下问题，不能进行{0}！";
                str2 = "请点击[取消]返回单据编辑。";
            }
            // For example, MsgType Alarm with flag 1 puts the action word plus 过账 into Tip. Tip1
            // has no placeholder, so it is shown as is, and the default Tip text also has none.
            if (base.PageParams.GetValue<int>("flag") == 1)
            {
                str3 = str3 + "过账";
            }
            base.Form.Tip.Text = string.Format(str, str3);
            base.Form.Tip1.Text = string.Format(str2, str3);
        }

        public ShowTextMsgByGridAction(ShowTextMsgByGridForm form) : base(form)
        {
        }

        public ShowTextMsgByGridAction()
        {
        }

        protected override ShowTextMsgByGridForm CreateForm()
        {
            return GamlReader.LoadForm<ShowTextMsgByGridForm>("Vch/AlarmOrTips/ShowTextMsgByGrid.gaml");
        }
    }
}
