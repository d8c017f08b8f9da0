// Written for MessageSetActionBase: the grid (WxGrid), the memo (TemplateMessage) and the placeholder buttons of WxTemplateMessageSetForm under the names IMessageSetForm gives them.
namespace CarpaClient.WeiXinPublic
{
    using CarpaClient.Base;
    using GraspControls;

    public partial class WxTemplateMessageSetForm : IMessageSetForm
    {
        Galbenia.Windows.Controls.XWGrid IMessageSetForm.MessageGrid { get { return WxGrid; } }
        GraspMemoEdit IMessageSetForm.MessageEdit { get { return TemplateMessage; } }
        GraspButton IMessageSetForm.WeiNoBtn { get { return WeiNoBtn; } }
        GraspButton IMessageSetForm.ConsumeDateBtn { get { return ConsumeDateBtn; } }
        GraspButton IMessageSetForm.IntegralBtn { get { return IntegralBtn; } }
        GraspButton IMessageSetForm.WcljfBtn { get { return WcljfBtn; } }
        GraspButton IMessageSetForm.totalBtn { get { return totalBtn; } }
        GraspButton IMessageSetForm.SaveConsumeTotalBtn { get { return SaveConsumeTotalBtn; } }
        GraspButton IMessageSetForm.CurSaveBtn { get { return CurSaveBtn; } }
    }
}
