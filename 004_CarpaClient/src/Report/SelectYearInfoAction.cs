/*
 * Year picker dialog whose form is loaded from a GAML layout. Cancel just closes it. OK validates
 * the grid selection, packs the chosen years into one comma-separated page parameter and closes
 * through DoOk so the caller can read it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Report
{
    public class SelectYearInfoAction : PageAction<SelectYearInfoForm, SelectYearInfoServiceProxy>
    {
        public SelectYearInfoAction(SelectYearInfoForm form)
            : base(form)
        {
        }

        public SelectYearInfoAction()
        {
        }

        protected override SelectYearInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SelectYearInfoForm>("Report/SelectYearInfo.gaml");
        }

        public override void Initialize()
        {

            base.Initialize();


        }

        internal void DoCancelClick(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoOkClick(object sender, EventArgs e)
        {
            // Accepts between one and five selected rows.
            UIUtils.CheckError(Form.Grid.SelectedItems.Count == 0, "请选择年份！");
            UIUtils.CheckError((Form.Grid.SelectedItems.Count > 5), "年份不能超过5个！");

            string year_list = string.Empty;
            IList year_listTemp = Form.Grid.SelectedItems;
            foreach (IHashObject item in year_listTemp)
            {
                year_list += item.GetValue<string>("yearperiod") + ",";
            }
            // Drops the trailing comma; for example, rows with yearperiod 2021 and 2022 build
            // "2021,2022," and become "2021,2022".
            year_list = year_list.Substring(0, year_list.Length - 1);
            // The value is stored before DoOk, so it is already in place when the form finishes.
            PageParams["periodyear"] = year_list; 
            Form.DoOk();
        }
    }
}
