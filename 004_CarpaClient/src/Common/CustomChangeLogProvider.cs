/*
 * Compares two versions of a form's custom field settings and records every change to the Required
 * flag through a web service proxy. Log walks both maps, which are keyed by field name. It turns
 * each difference into an entry built by NewLog and sends all of them under the form's title in
 * one Save call. The proxy sits in a static field, so every instance of the provider shares it.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Carpa.Net;

namespace CarpaClient.Common
{
    public class CustomChangeLogProvider : ICustomChangeLog
    {
        /// <summary>
        /// Created on the first read of Service and reused on every later read.
        /// </summary>
        private static CustomChangeLogServiceProxy service = null;
        public static CustomChangeLogServiceProxy Service
        {
            get
            {
                if (service == null)
                    service = new CustomChangeLogServiceProxy();
                return service;
            }
        }


        /// <summary>
        /// source is the old map and data the new one, and each value is itself a map read for
        /// "Required" and "Label". A field that was added or removed is logged only when it is
        /// required, so adding or dropping an optional field leaves no entry.
        /// </summary>
        public void Log(Form targetForm, IHashObject source, IHashObject data)
        {
            IHashObjectList details = new HashObjectList();
            foreach (string name in data.Keys)
            {
                if (!source.ContainsKey(name))
                {
                    IHashObject lbl = data.GetValue<IHashObject>(name);
                    if (lbl.ContainsKey("Required") && lbl.GetValue<bool>("Required"))
                        details.Add(NewLog(name, lbl.GetValue<string>("Label"), "Required", string.Format("新加必填自定义项【{0}】", lbl["Label"])));
                }
            }
            foreach (string name in source.Keys)
            {
                if (!data.ContainsKey(name))
                {
                    IHashObject lbl = source.GetValue<IHashObject>(name);
                    if (lbl.ContainsKey("Required") && lbl.GetValue<bool>("Required"))
                        details.Add(NewLog(name, lbl.GetValue<string>("Label"), "Required", string.Format("删除必填自定义项【{0}】", lbl["Label"])));
                }
                else
                {
                    IHashObject sourcelbl = source.GetValue<IHashObject>(name);
                    IHashObject datalbl = data.GetValue<IHashObject>(name);
                    // Taken when the Required key is present on one side only, or when the two
                    // flags differ. Example: source {Required=true, Label="Qty"} against data
                    // {Required=false} gives one entry saying Qty went from required to optional.
                    if (((sourcelbl.ContainsKey("Required") && !datalbl.ContainsKey("Required"))
                        || (!sourcelbl.ContainsKey("Required") && datalbl.ContainsKey("Required")))
                        || sourcelbl.GetValue<bool>("Required") != datalbl.GetValue<bool>("Required"))
                    {
                        string label = sourcelbl.GetValue<string>("Label");
                        // The direction of the change is read from the old side alone: required
                        // before means it became optional, and anything else means it became
                        // required.
                        if (sourcelbl.ContainsKey("Required") && sourcelbl.GetValue<bool>("Required"))
                            details.Add(NewLog(name, label, "Required", string.Format("自定义项【{0}】由【必填】修改为【非必填】", label)));
                        else
                            details.Add(NewLog(name, label, "Required", string.Format("自定义项【{0}】由【非必填】修改为【必填】", label)));
                    }
                }
            }
            // Nothing is sent when no entry was built, and the null callback leaves the save
            // result unhandled here.
            if (details.Count > 0)
            {
                IHashObject log = new HashObject();
                log["formname"] = targetForm.Title;
                log["details"] = details;
                Service.Save(log, (WebServiceSucceedEventHandler)null);
            }
        }

        private IHashObject NewLog(string datafiled, string label, string changefiled, string text)
        {
            IHashObject item = new HashObject();
            item["datafiled"] = datafiled;
            item["label"] = label;
            item["changefiled"] = changefiled;
            item["logtext"] = text;
            return item;
        }
    }
}
