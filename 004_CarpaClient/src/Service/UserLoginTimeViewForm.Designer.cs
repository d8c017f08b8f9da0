using SelneFen.Service;
namespace CarpaClient.Service
{
    public class  UserLoginTimeViewForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
             UserLoginTimeViewAction __action = (UserLoginTimeViewAction)this.Action;
        }
    }
}
