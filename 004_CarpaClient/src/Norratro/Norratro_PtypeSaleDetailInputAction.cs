/*
 * Sets up and submits the input form for a product sale detail query. Initialize fills the date
 * range from system dates. doConfirm reads the form values and normalizes them into the string and
 * number flags the query expects. If page parameter "notre" is 1 it simply completes the form;
 * otherwise it passes the parameters to a new Norratro_PtypeSaleDetailAction. returnParams maps an
 * input type code to its matching ID field, with default codes for empty values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using CarpaServer.Norratro.Proxy;
using CarpaClient.Norratro;
using CarpaClient.Report;
using Carpa.Silverlight;

namespace CarpaClient.Norratro
{
    public class Norratro_PtypeSaleDetailInputAction : ReportBasePager<Norratro_PtypeSaleDetailInputForm, Norratro_PtypeSaleDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject _inputParams = Form.SaveData(false, true).Clone(true);
            string flag = _inputParams.GetValue<string>("flag");
            string inputType = _inputParams.GetValue<string>("inputType");
            // An empty ptypeid becomes "00000" for parid; for example "" gives "00000", while
            // "abc" stays "abc".
            _inputParams["parid"] = _inputParams["ptypeid"].ToString() == "" ? @"00000" : _inputParams["ptypeid"].ToString();
            _inputParams["chkXs"] = "0";
            // Check box booleans are turned into "1" or "0" strings, while chkXs and chkPt are
            // always forced to "0".
            _inputParams["chkDx"] = _inputParams.GetValue<bool>("chkDx") ? "1" : "0";
            _inputParams["chkDiscountQuery"] = _inputParams.GetValue<bool>("chkDiscountQuery") ? "1" : "0";
            _inputParams["chkPe"] = _inputParams.GetValue<bool>("chkPe") ? "1" : "0";
            _inputParams["chkPf"] = _inputParams.GetValue<bool>("chkPf") ? "1" : "0";
            _inputParams["chkPt"] = "0";
            // chkRed and delView are stored as the integer 0, not the string "0".
            _inputParams["chkRed"] = 0;
            _inputParams["delView"] = 0;
            _inputParams["isshowservice"] = PageParams.GetValue<bool>("isshowservice", false);
            _inputParams["ptypeproperty"] = this.Form.ptypesx.Value;
            // atypeid is added as an empty string when the form did not supply it.
            if (!_inputParams.ContainsKey("atypeid"))
                _inputParams["atypeid"] = "";
            if (UserConfig.saveinput)
            { schemeEvent.DefaultSchemeRegClick(true); }

            // A "notre" value of 1 completes the form with DoOk and opens nothing else; any other
            // value hands _inputParams to doExecuteMdiClose together with a new
            // Norratro_PtypeSaleDetailAction.
            if (PageParams.GetValue<int>("notre") == 1)
                this.Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<Norratro_PtypeSaleDetailAction>(), _inputParams, this.Form);
        }

        /// <summary>
        /// inputType is matched without regard to case through ToUpper. An empty ID becomes
        /// "00000", but E, S and BR fall back to "00001" instead. An unmatched type returns "", so
        /// "e" with an empty etypeid gives "00001".
        /// </summary>
        private string returnParams(IHashObject hashParams, string inputType)
        {
            string temp = "";



            switch (inputType.ToUpper())
            {
                case "P": temp = hashParams["ptypeid"].ToString() == "" ? @"00000" : hashParams["ptypeid"].ToString(); break;
                case "B": temp = hashParams["dealbtypeid"].ToString() == "" ? @"00000" : hashParams["dealbtypeid"].ToString(); break;
                case "E":
                case "S": temp = hashParams["etypeid"].ToString() == "" ? @"00001" : hashParams["etypeid"].ToString(); break;
                case "K": temp = hashParams["ktypeid"].ToString() == "" ? @"00000" : hashParams["ktypeid"].ToString(); break;
                case "D": temp = hashParams["dtypeid"].ToString() == "" ? @"00000" : hashParams["dtypeid"].ToString(); break;
                case "A": temp = hashParams["atypeid"].ToString() == "" ? @"00000" : hashParams["atypeid"].ToString(); break;
                case "BR": temp = hashParams["etypeid1"].ToString() == "" ? @"00001" : hashParams["etypeid1"].ToString(); break;
            }

            return temp;
        }

        public Norratro_PtypeSaleDetailInputAction(Norratro_PtypeSaleDetailInputForm form)
            : base(form)
        {
        }
        public Norratro_PtypeSaleDetailInputAction()
        {
        }

        protected override Norratro_PtypeSaleDetailInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Norratro_PtypeSaleDetailInputForm>("Norratro/Norratro_PtypeSaleDetailInput.gaml");
        }

    }


}
