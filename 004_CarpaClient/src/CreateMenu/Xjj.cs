/*
 * Holds two menu entries of the same shape: each builds a special input page of type 10 that shows
 * only the Pubkey label in value mode. Its Ok handler hands the input result to an XJJ page opened
 * as MDI. TfrmXJJQry opens XJJQuery with cmode "Qry", and TfrmXJJList opens XJJManager with cmode
 * "M".
 */
using SelneFen.XJJ;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using CarpaClient.XJJ;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using CarpaClient.Common;
    using CarpaClient.Tc;
    using System.ComponentModel;

    public class TfrmXJJQry : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction iaction = new InputSpecialPageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Value;
            mode.Lable.Add(InputUnit.Pubkey);
            iaction.PageParams["mode"] = mode;
            iaction.PageParams["type"] = 10;
            iaction.ExecuteModal();
            iaction.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                IHashObject result1 = iaction.result;
                XJJQuery action = new XJJQuery();
                // The input result object itself becomes the page's parameters, with cmode "Qry"
                // as the one key added to it.
                action.PageParams = result1;
                action.PageParams["cmode"] = "Qry";
                action.ExecuteMDI();
            };
        }
    }

    public class TfrmXJJList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction iaction = new InputSpecialPageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Value;
            mode.Lable.Add(InputUnit.Pubkey);
            iaction.PageParams["mode"] = mode;
            iaction.PageParams["type"] = 10;
            iaction.ExecuteModal();
            iaction.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                IHashObject result1 = iaction.result;
                XJJManager action = new XJJManager();
                // Same hand-off as the query entry, differing only in the page class and cmode
                // "M".
                action.PageParams = result1;
                action.PageParams["cmode"] = "M";
                action.ExecuteMDI();
            };
        }
    }
}
