/*
 * Opens the order statistics report through the generic input dialog, with no iniover guard. A
 * Second-mode InputMode has DEP1, DEP2, PTYPE and DEP8 as Units and DATE plus those four as Lable.
 * It is passed as mode, and Ok opens OrdeStatistics with action.result.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClientScheme.Input;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmOrdeStatistics : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode {
                DataMode = InputDataMode.Second
            };
            mode.Units.Add(InputUnit.DEP1);
            mode.Units.Add(InputUnit.DEP2);
            mode.Units.Add(InputUnit.PTYPE);
            mode.Units.Add(InputUnit.DEP8);
            // DATE appears only in Lable, not in Units.
            mode.Lable.Add(InputUnit.DATE);
            mode.Lable.Add(InputUnit.DEP1);
            mode.Lable.Add(InputUnit.DEP2);
            mode.Lable.Add(InputUnit.PTYPE);
            mode.Lable.Add(InputUnit.DEP8);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                Carpa.Collections.IHashObject pageParams = action.result;
                new OrdeStatistics { PageParams = pageParams }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
