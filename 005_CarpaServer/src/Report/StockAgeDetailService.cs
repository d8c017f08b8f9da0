/*
 * Sets up a stock-age detail report page: Initialize binds a data source built from the page
 * parameters, the assist type list, default filter values and two permission flags.
 * InitDefaultValues turns packed "id|||fullname" parameters into separate id and name entries
 * under Context["DefaultData"].
 */
using System;
using System.Data;
using System.Web.Services;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Report
{
    public class StockAgeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["DataSource"] = new StockAgeDetailListDataSource(PageParams);

            Context["AssisttypeList"] = AppUtils.GetAssisttype();

            InitDefaultValues(PageParams);

            // Users with the cost permission get an empty marker, others the mask "****".
            Context["CostView"] = UserLimit.KLFX_CBCK ? "" : "****";
            Context["print"] = UserLimit.KLFX_DY;
        }

        private void InitDefaultValues(IHashObject data)
        {
            IHashObject hash = new HashObject();
            string[] bcvalue, ktvalue, ptvalue, assist;
            foreach (string str in data.Keys)
            {
                switch (str)
                {
                    case "branchid":
                        // Packed as "id|||fullname": "'001'|||Main Store" gives branchid 001 and
                        // bcfullname Main Store, with the quotes trimmed from the id. Empty parts
                        // are dropped, so a value without a name has no second element and
                        // indexing [1] throws.
                        bcvalue = (data.GetValue<string>(str, "").Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)); //id  fullname
                        hash.Add("branchid", bcvalue[0].Trim('\''));
                        hash.Add("bcfullname", bcvalue[1]);
                        break;
                    case "ktypeid":
                        ktvalue = (data.GetValue<string>(str, "").Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)); //id  fullname
                        hash.Add("ktypeid", ktvalue[0].Trim('\''));
                        hash.Add("kfullname", ktvalue[1]);
                        break;
                    case "ptypeid":
                        ptvalue = (data.GetValue<string>(str, "").Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)); //id  fullname
                        hash.Add("ptypeid", ptvalue[0].Trim('\''));
                        hash.Add("pfullname", ptvalue[1]);
                        break;
                    case "containsstop":
                        bool isChecked = data.GetValue<bool>(str, false);
                        hash.Add("containsstop", isChecked);
                        break;
                    default:
                        // Any other key containing "assist" is stored with a prefix, e.g. key
                        // assist1 yields assistassist1 and ofullnameassist1; keys matching no case
                        // are ignored.
                        if (str.IndexOf("assist") != -1)
                        {
                            assist = (data.GetValue<string>(str, "").Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)); //id  fullname
                            hash.Add("assist" + str, assist[0].Trim('\''));
                            hash.Add("ofullname" + str, assist[1]);
                        }
                        break;
                }
            }
            Context["DefaultData"] = hash;
        }

    }
}
