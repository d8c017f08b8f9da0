/*
 * When SysData.IfSType is set, runs a single-select stype dialog and, on its Ok event, opens
 * STypeInnerARTotalAction in an MDI child window for the chosen stype. When it is not set, the
 * method opens nothing.
 */
using Carpa.Collections;
using CarpaClient.Service;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
namespace CarpaClient.CreateMenu
{
    public  class LIMIT_INI_INNERAR:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (SysData.IfSType)
            {
                IHashObject _params = new HashObject();
                // These parameters go only to the dialog. The page gets its own new set holding
                // only the chosen stype id and name.
                _params.Add("SingleSel", 1);
                _params.Add("input", "inistypeinnerartotal");
                _params.Add("showstops", "0");
                CarpaClient.Account.AccountStypeInputAction action;
                action = ObjectFactory.Create<CarpaClient.Account.AccountStypeInputAction>(typeof(CarpaClient.Account.AccountStypeInputAction));
                action.PageParams = _params;
                ((CarpaClient.Account.AccountStypeInputAction)action).Form.Ok += (a, b) =>
                {
                    IHashObject prarm = new HashObject();
                    prarm.Add("stypeid", ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Value); prarm.Add("sfullname", ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Text);
                    PageAction page = ObjectFactory.Create<PageAction>(typeof(STypeInnerARTotalAction));
                    new ActionFormEvent().doExecuteMDI(page, prarm, base._Form);
                };
                
                action.ExecuteModal(); 
            }
          
        }
    }
}
