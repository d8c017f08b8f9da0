/*
 * Drives one input page shared by six receivable and payable queries, chosen by the "form" page
 * parameter: ar, ap, ardis, apdis, ardisline or apdisline. Initialize sets the title, default
 * currency, dates and partner radio from that key. doConfirm dispatches to one of three handlers.
 * Each handler merges the form data with the page parameters, then finishes through DoOk or opens
 * a result page and closes this one. Only for plain ar and ap does SetInfo ask the service's
 * IniDtypeIsEmpty about the chosen stype and, on true, disable and blank the Dtype field.
 */
using System;
namespace CarpaClient.Account
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Galbenia.Common;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using Plug;
    using CarpaClient;
    using Carpa.Net;
    using CarpaClient.SelectScheme;
    using CarpaServer.Account.Proxy;
    public class ArApCx_InputAction : ReportBasePager<ArApCx_InputForm, ArApCx_InputServiceProxy>
    {
        public override void Initialize()
        {
            // inputtype, an inherited member, is the form and flag parameters joined, with an
            // empty string for a missing one; it is set before base initialisation runs.
            inputtype = string.Concat(PageParams.GetValue<string>("form", ""), PageParams.GetValue<string>("flag", ""));
            base.Initialize();
            Form.accurrency.SelectedIndex = 0;
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            string title = GetTitle();
            Form.Title = title;
            Form.lblTitle.Text = title;
            // Keys containing "ap" preselect ghs, relabel IncludePre and use the rsgtype partner
            // list; all other keys preselect kh with rsjtype. Keys containing "dis" also switch
            // Stype to rmstype.
            if (PageParams["form"].ToString().Contains("ap"))
            {
                Form.IncludePre.Text = "包含预付";
                Form.ghs.IsChecked = true;
                Form.Btype.TypeName = "rsgtype";
            }
            else
            {
                Form.kh.IsChecked = true;
                Form.Btype.TypeName = "rsjtype";
            }

            if (PageParams["form"].ToString().Contains("dis"))
            {

                Form.Stype.TypeName = "rmstype";
            }

            // isYSYF is true only for the exact keys ar and ap.
            isYSYF = (PageParams["form"].ToString()=="ar"||PageParams["form"].ToString()=="ap");
        }


        public void doConfirm(object sender, EventArgs e)
        {
            // ar and ap map to ArApList, the dis keys to ArApDis and the disline keys to
            // ArApDisLine. An unknown key runs no handler, but the default-scheme step above still
            // happens.
            Dictionary<string, Fun> dictionary = new Dictionary<string, Fun>();
            dictionary.Add("ardis", new Fun(this.ArApDis));
            dictionary.Add("apdis", new Fun(this.ArApDis));
            dictionary.Add("ar", new Fun(this.ArApList));
            dictionary.Add("ap", new Fun(this.ArApList));
            dictionary.Add("ardisline", new Fun(this.ArApDisLine));
            dictionary.Add("apdisline", new Fun(this.ArApDisLine));
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            foreach (KeyValuePair<string, Fun> pair in dictionary)
            {
                if (PageParams["form"].ToString() == pair.Key)
                {
                    pair.Value();
                    return;
                }
            }
        }

        private string GetTitle()
        {
            // An unknown form key gives an empty title.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("ardis", "往来单位应收分布");
            dictionary.Add("apdis", "往来单位应付分布");
            dictionary.Add("ar", "往来单位应收查询");
            dictionary.Add("ap", "往来单位应付查询");
            dictionary.Add("ardisline", "往来单位应收分布-线性表");
            dictionary.Add("apdisline", "往来单位应付分布-线性表");
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                if (PageParams["form"].ToString() == pair.Key)
                {
                    return pair.Value;
                }
            }
            return "";
        }

        private void ArApList()
        {
            // Adds values the list page reads, namely ysyf, Dtype's enabled state and the
            // currency. It then copies in every page parameter the form data does not already
            // hold, so form values take precedence.
            IHashObject data = Form.SaveData();
            data["ysyf"] = 1;
            data["dtypeisenabled"] = Form.Dtype.IsEnabled;
            data["dtypeisvisible"] = true;
            data["cid"] = Form.accurrency.Value;
            data["cfullname"] = Form.accurrency.Text;
            foreach (KeyValuePair<string, object> pair in this.PageParams)
            {
                if (!data.ContainsKey(pair.Key))
                {
                    data.Add(pair.Key, pair.Value);
                }
            }
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // btypeid is defaulted only on the MDI path, just before the list page opens.
                data["btypeid"] = getBTypeIdValue(data["btypeid"].ToString());
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApCx_ListAction), new object[0]), data, this.Form);
            }
        }



        /// <summary>
        /// Returns btypeid unchanged unless it is empty. In that case a checked kh gives "00001"
        /// and a checked ghs gives "00002"; with neither checked, e.g. all, it stays empty.
        /// </summary>
        private string getBTypeIdValue(string btypeid)
        {
            string bval = btypeid;
            if (string.IsNullOrEmpty(bval))
            {
                if (Form.kh.IsChecked || Form.ghs.IsChecked)
                {
                    if (Form.kh.IsChecked)
                    {
                        bval = "00001";
                    }
                    else
                    {
                        bval = "00002";
                    }
                }
            }
            return bval;
        }
        /// <summary>
        /// Uses the same merge as ArApList but without ysyf or Dtype flags. btypeid is defaulted
        /// before the notre check, so both paths carry it. The form data is also copied into the
        /// parameters of a new ArApQuryInputAction.
        /// </summary>
        private void ArApDis()
        {
            IHashObject data = Form.SaveData();
            data["cfullname"] = Form.accurrency.Text;
            PageAction inputAction = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction), new object[0]);
            data.CopyTo(inputAction.PageParams);
            foreach (KeyValuePair<string, object> pair in this.PageParams)
            {
                if (!data.ContainsKey(pair.Key))
                {
                    data.Add(pair.Key, pair.Value);
                }
            }
            data["btypeid"] = getBTypeIdValue(data["btypeid"].ToString());
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApQeuryListAction), new object[0]), data, this.Form);
            }
        }

        /// <summary>
        /// Works like ArApDis, but opens ArApQueryLineAction and leaves btypeid as entered.
        /// </summary>
        private void ArApDisLine()
        {
            IHashObject data = Form.SaveData();
            data["cfullname"] = Form.accurrency.Text;
            PageAction inputAction = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction), new object[0]);
            data.CopyTo(inputAction.PageParams);
            foreach (KeyValuePair<string, object> pair in this.PageParams)
            {
                if (!data.ContainsKey(pair.Key))
                {
                    data.Add(pair.Key, pair.Value);
                }
            }
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApQueryLineAction), new object[0]), data, this.Form);

            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            // On load, Dtype availability is checked with the fixed id "00001" before any scheme
            // or user choice.
            SetInfo("00001");
        }

        public void allclick(object sender, EventArgs e)
        {
            // The three radio handlers act only when their radio ends up checked, switching
            // Btype's list: all to rsbtype, kh to rsjtype, ghs to rsgtype.
            if (Form.all.IsChecked)
            {
                Form.Btype.TypeName = "rsbtype";
            }
        }

        public void khclick(object sender, EventArgs e)
        {
            if (Form.kh.IsChecked)
            {
                Form.Btype.TypeName = "rsjtype";
            }
        }

        public void ghsclick(object sender, EventArgs e)
        {
            if (Form.ghs.IsChecked)
            {
                Form.Btype.TypeName = "rsgtype";
            }
        }



        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // After a scheme loads, Dtype availability is refreshed for the scheme's stypeid, or
            // for an empty id if it has none.
            SetInfo(e.DataSource.GetValue<string>("stypeid", ""));
        }

        internal void doOnChange(object sender, EventArgs e)
        {
            SetInfo(Form.Stype.Value.ToString());
        }

        /// <summary>
        /// Dtype is disabled at once and re-enabled in the service callback only on a false result.
        /// A true result shows both IniLable hints and blanks Dtype's value and text. The isYSYF
        /// tests inside the callback always see true, because the method returns early otherwise.
        /// </summary>
        private void SetInfo(string stypeid)
        {
            if (!isYSYF) return;
            Form.Dtype.IsEnabled = false;
            Service.IniDtypeIsEmpty(stypeid, (result) =>
            {
                this.Form.Dtype.IsEnabled = !result;
                this.Form.IniLable1.IsVisible = (!isYSYF)?false:result;
                this.Form.IniLable2.IsVisible = (!isYSYF) ? false : result;
                if (result)
                {
                    this.Form.Dtype.Value = "";
                    this.Form.Dtype.Text = "";
                }
            });
        }

        /// <summary>
        /// A parameterless handler type for the doConfirm dispatch table.
        /// </summary>
        private delegate void Fun();


        public ArApCx_InputAction(ArApCx_InputForm form) : base(form)
        {

        }

        public ArApCx_InputAction() { }

        protected override ArApCx_InputForm CreateForm()
        {
            // Builds the form from the gaml layout at this path.
            return GamlReader.LoadForm<ArApCx_InputForm>("Account/ArApCx_Input.gaml");
        }

        private void gbw(bool result)
        {
            this.Form.Dtype.IsEnabled = !result;
            this.Form.IniLable1.IsVisible = (!isYSYF) ? false : result;
            this.Form.IniLable2.IsVisible = (!isYSYF) ? false : result;
            if (result)
            {
                this.Form.Dtype.Value = "";
                this.Form.Dtype.Text = "";
            }
        }

        /// <summary>
        /// Set once in Initialize; it gates SetInfo.
        /// </summary>
        private bool isYSYF;
    }
}
