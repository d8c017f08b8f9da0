// Written for MessageSetActionBase: the grid (DDGrid), the memo (Messages) and the placeholder buttons of DDMessageSetForm under the names IMessageSetForm gives them.
namespace SelneFen.Base
{
    using CarpaClient.Base;
    using GraspControls;

    public partial class DDMessageSetForm : IMessageSetForm
    {
        Galbenia.Windows.Controls.XWGrid IMessageSetForm.MessageGrid { get { return DDGrid; } }
        GraspMemoEdit IMessageSetForm.MessageEdit { get { return Messages; } }
        GraspButton IMessageSetForm.WeiNoBtn { get { return WeiNoBtn; } }
        GraspButton IMessageSetForm.ConsumeDateBtn { get { return ConsumeDateBtn; } }
        GraspButton IMessageSetForm.IntegralBtn { get { return IntegralBtn; } }
        GraspButton IMessageSetForm.WcljfBtn { get { return WcljfBtn; } }
        GraspButton IMessageSetForm.totalBtn { get { return totalBtn; } }
        GraspButton IMessageSetForm.SaveConsumeTotalBtn { get { return SaveConsumeTotalBtn; } }
        GraspButton IMessageSetForm.CurSaveBtn { get { return CurSaveBtn; } }
    }
}
