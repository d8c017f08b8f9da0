/*
 * Report selector that resolves typed text when Enter is pressed. It maps the edit's TypeName to a
 * type code, queries base info with the text, and on a hit writes the record's fullname into the
 * form field, the edit value and the edit text.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Controls;


namespace CarpaClient.Common
{
    public class CarriageUnitSelector : ReportSelector
    {
        ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();

        public CarriageUnitSelector()
        {
            this.DefaultCacheSelectorPage = true;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit edit = this.OwningEdit;
            // Appending an empty string turns a null TypeName into an empty string before it is
            // lowercased.
            string _typename = edit.TypeName + "";
            // TypeName is lowercased and looked up in ExactMatch's dictionary; a name that is not
            // found uses the fixed code 99999999.
            string _Type = ExactMatch.initialDic().ContainsKey(_typename.ToLower()) ? ExactMatch.dic[_typename.ToLower()] + "" : "99999999";
            // Empty text skips the service call, leaving rData null and the edit unchanged.
            IHashObject rData = string.IsNullOrEmpty(edit.Text) == true ? null : Service.QueryBaseInfo(_Type, edit.Text);
            if (rData != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, rData["fullname"].ToString());
                // The value and the text both receive fullname, so no id is stored in the edit.
                edit.Value = rData["fullname"].ToString();
                edit.Text = rData["fullname"].ToString();
                e.Cancel = true;
            }
        }


        public override Carpa.Collections.IHashObject RequireData()
        {
            return null;
        }

        
    }
}
