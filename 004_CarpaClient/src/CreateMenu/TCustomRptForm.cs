/*
 * Opens a built-in custom report. It runs the opening-balance check and the
 * CellWebOcx.CheckCellWeb gate first, and does nothing if CheckCellWeb returns false. It then maps
 * the menu's rptid to a report name and runs CustomRptPageAction modally, with issys set to 1.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.UFO;
    using CarpaClient;
    using Galbenia.Windows.Common;

    internal class TCustomRptForm : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(((CarpaClient.SysData.GetSysData("iniover")).ToString() == "0"), "尚未开账，不能查询！");
            if (CellWebOcx.CheckCellWeb())
            {
                CustomRptPageAction action = new CustomRptPageAction();
                // The action's parameters are taken from the menu's ExecuteParam, so rptid and any
                // other menu keys come along with issys and rptname.
                action.PageParams = base.ExecuteParam;
                action.PageParams["issys"] = 1;
                string str = string.Empty;
                // GetValue falls back to an empty string, so a missing rptid matches no case and
                // rptname stays empty. For example, "1" gives the profit statement name, "2" the
                // cash flow statement and "3" the balance sheet.
                switch (base.ExecuteParam.GetValue<string>("rptid", string.Empty))
                {
                    case "1":
                        str = "利润表";
                        break;

                    case "2":
                        str = "现金流量表";
                        break;

                    case "3":
                        str = "资产负债表";
                        break;
                }
                action.PageParams["rptname"] = str;
                action.PageParams["issys"] = 1;
                action.ExecuteModal();
            }
        }
    }
}
