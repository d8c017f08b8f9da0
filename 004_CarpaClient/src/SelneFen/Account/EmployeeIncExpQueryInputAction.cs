/*
 * Drives an income-or-expense query input form: FormOnLoading reads the "type" and "dbname" page
 * parameters to set the title, the visible selector panels and the type lists the selectors use.
 * doConfirm collects the entered values and either completes the form or opens a list window with
 * them. The "notre" page parameter decides between those two exits, and both methods expect "type"
 * and "dbname" to be present.
 */
using CarpaClient;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Common;
using SelneFen.Utils;
using CarpaClient.Plug;
using Carpa.Silverlight;
using System.Windows.Controls;
using CarpaClient.Account;
namespace SelneFen.Account
{
    /// <summary>
    ///  职员往来收入费用查询
    /// </summary>
    public class EmployeeIncExpQueryInputAction : ReportBasePager<EmployeeIncExpQueryInputForm, EmployeeIncExpQueryInputServiceProxy>
    {
        public EmployeeIncExpQueryInputAction(EmployeeIncExpQueryInputForm form) : base(form)
        {
        }

        public EmployeeIncExpQueryInputAction()
        {
        }

        protected override EmployeeIncExpQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeIncExpQueryInputForm>("Account/EmployeeIncExpQueryInput.gaml");
        }

        public override void Initialize()
        {
            // Concatenates type and dbname with no separator, so type "income" with dbname "btype"
            // gives "incomebtype"; a missing key adds an empty string.
            inputtype = PageParams.GetValue<string>("type","") + PageParams.GetValue<string>("dbname", "");
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpListBaseAction));
            IHashObject inputParams = Form.SaveData();
            // The list action receives the same type and dbname this form was opened with;
            // ToString throws if either stored value is null.
            inputParams["type"] = PageParams["type"].ToString();
            inputParams["dbname"] = PageParams["dbname"].ToString();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // With notre equal to 1 the form only completes through DoOk; otherwise the collected
            // parameters go to a new list action shown as an MDI window, and this form closes.
            if (PageParams.GetValue<int>("notre") == 1) 
            {
                Form.DoOk();
            }else
            {
                action.PageParams = inputParams;
                action.ExecuteMDI();
                Form.Close();
            }
        }

        public void FormOnLoading(object sender, EventArgs e)
        {
            string S1 = PageParams["type"].ToString();
            string S = PageParams["dbname"].ToString();
            string S2 = string.Empty;
            // Any type other than "income" is treated as expense.
            if (S1 == "income")
                S2 = "收入";
            else 
                S2 = "费用";
            string stitle = string.Empty;
            bool V1 = false;
            bool V2 = false;
            bool V3 = false;
            bool V4 = false;
            string typename = "rmbtype";
            // An unrecognised dbname leaves the title prefix empty, hides all four panels and
            // keeps typename as "rmbtype". For example, dbname "btype" with a non-income type
            // gives the title "单位费用查询", AtypeSelector type "rmfybtype" with display field
            // "fybfullname", BtypeSelector type "rsbtype", and only the btype panel visible.
            switch (S)
            {
                case "department":
                    stitle = "部门"; V1 = true;
                    break;
                case "btype":
                    stitle = "单位"; typename = "rsbtype"; V2 = true;
                    break;
                case "areatype":
                    stitle = "地区"; V3 = true;
                    break;
                case "employee":
                    stitle = "职员"; V4 = true;
                    break;
            }
            Form.AtypeSelector.TypeName = (S2 == "收入") ? "rmsrbtype" : "rmfybtype";
            Form.AtypeSelector.DisplayField = (S2 == "收入") ? "srbfullname" : "fybfullname";
            Form.AtypeSelector.Label = S2+"项目：";
            Form.Title = stitle + S2 + "查询";
            Form.QueryTitle.Text = Form.Title;
            Form.area.IsVisible = V3;
            Form.btype.IsVisible = V2;
            Form.department.IsVisible = V1;
            Form.employee.IsVisible = V4;
            Form.stype.IsVisible = SysData.IfSType;
            Form.BtypeSelector.TypeName = typename;
        }

    }
}
