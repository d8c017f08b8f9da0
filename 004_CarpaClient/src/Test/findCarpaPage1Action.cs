/*
 * Backs a page of selector editors. The init handler picks a single- or multi-select traveler from
 * the flag value and the editor's display field, then also runs a multi-select traveler for every
 * sender. The selected handler passes each selection to a new selected traveler. DoClick reads the
 * form data, turns the dates into strings and fills empty area, btype and etype ids with fixed
 * codes before calling the service and closing the form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Web;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Test.Proxy;

namespace CarpaClient.Test
{
    /// <summary>
    /// findCarpaPage1Action Class
    /// </summary>
    public class findCarpaPage1Action : PageAction<findCarpaPage1Form, findCarpaPage1ServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 打开责任区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            var areaSelectorEdit = (Galbenia.Windows.Controls.SelectorEdit)sender;

            // With flag "area", the display field decides: areafullname gets a single-select
            // traveler and any other field a multi-select one; any other flag gets a multi-select
            // traveler.
            if (Form.flag.Value.ToString() == "area")
            {
                //责任区
                if (areaSelectorEdit.DisplayField == "areafullname")
                {
                    var area = new SearchOneBillDataSelectorInitTraveler("3", "", "");
                    area.doBillDataSelectorInit(sender, e);
                }
                else
                {
                    var area = new SearchMoreBillDataSelectorInitTraveler("3", "", "");
                    area.doBillDataSelectorInit(sender, e);
                }
            }
            else
            {
                //经手人
                var salesman = new SearchMoreBillDataSelectorInitTraveler("3", "", "");
                salesman.doBillDataSelectorInit(sender, e);
            }

            //供应商
            var btype = new SearchMoreBillDataSelectorInitTraveler("3", "", "");
            // This traveler runs after whichever branch ran above, so every init call runs two
            // travelers on the same editor with the same arguments.
            btype.doBillDataSelectorInit(sender, e);

        }



        /// <summary>
        /// 责任区选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var selectedTraveler = new BillDataSelectorSelectedTraveler();
            // Selection handling is handed to a new traveler created for each event.
            selectedTraveler.doBillDataSelectorSelected(sender, e);
        }

        public void DoClick(object sender, EventArgs e)
        {
            
            var data = this.Form.SaveData();
            
                // Dates are turned into strings with DateUtils before the id defaults are applied.
                data["startdate"] = DateUtils.DateToStr(data["startdate"]); 
               data["enddate"] = DateUtils.DateToStr(data["enddate"]);
                // An empty id is replaced by a fixed code, "00000" for area and btype and "00001"
                // for etype; a non-empty id is kept as is.
                data["areatypeid"] = (data["areatypeid"].ToString() == "" ? "00000" : data["areatypeid"]);
                data["btypeid"] = (data["btypeid"].ToString() == "" ? "00000" : data["btypeid"]);
                data["etypeid"] = (data["etypeid"].ToString() == "" ? "00001" : data["etypeid"]);
                // The callback is empty, so nothing happens when the service answers, and the form
                // closes at once without waiting for it.
                Service.SaveareaData(delegate() { });
                Form.Close();
                }
          

        public findCarpaPage1Action(findCarpaPage1Form form)
            : base(form)
        {

        }

        public findCarpaPage1Action()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override findCarpaPage1Form CreateForm()
        {
            string url = "Test/findCarpaPage1.gaml";

            return GamlReader.LoadForm<findCarpaPage1Form>(url);
        }



    }
}
