/*
 * Opens the PStutasCount report from the PStutasCondsAction condition dialog. On Ok, the dialog's
 * result becomes the report's PageParams, and the id matching the chosen smode is copied into
 * sztypeid. The report is then shown as an MDI page.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmPStutasCount : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PStutasCondsAction action = new PStutasCondsAction();
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                PStutasCount count = new PStutasCount {
                    PageParams = action.result
                };
                string smode = count.PageParams.GetValue<string>("smode");
                // smode picks the source key: "0" uses ptypeid, "1" btypeid, "2" etypeid and "3"
                // ktypeid. For example, smode "2" copies etypeid into sztypeid. Any other value
                // leaves sztypeid as the dialog returned it.
                switch (smode)
                {
                    case "0":
                        count.PageParams["sztypeid"] = count.PageParams["ptypeid"];
                        break;
                    case "1":
                        count.PageParams["sztypeid"] = count.PageParams["btypeid"];
                        break;
                    case "2":
                        count.PageParams["sztypeid"] = count.PageParams["etypeid"];
                        break;
                    case "3":
                        count.PageParams["sztypeid"] = count.PageParams["ktypeid"];
                        break;
                }
                count.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
