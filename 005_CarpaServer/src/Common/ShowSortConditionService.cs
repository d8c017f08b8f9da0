/*
 * Builds the context for a sort-choice page from its page parameters. The comma lists in values
 * and texts are paired by position into the radio list. sorttype, sortvalue, showredword and
 * showredwordvalue are optional and are added to PageParams as empty when absent. They become a
 * shown field name plus a descending flag, once for the normal sort and once for the red-bill
 * sort.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    //显示排序字段
    [NeedLogin]
    public class ShowSortConditionService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            //单据值
            string datavalues = PageParams["values"].ToString();
            //单据文本
            string datatexts = PageParams["texts"].ToString();
            // Adding the key first lets the ToString call below run even when the caller left out
            // sorttype.
            if (!PageParams.ContainsKey("sorttype")) PageParams.Add("sorttype", "");
            string stype = PageParams["sorttype"].ToString();//显示排序方式
            if (string.IsNullOrEmpty(stype))
            {
                Context["showsorttype"] = false;
                Context["sorttype"] = "";
            }
            else
            {
                Context["showsorttype"] = true;
                Context["sorttype"] = stype;
            }
            if (!PageParams.ContainsKey("sortvalue")) PageParams.Add("sortvalue", "");
            string svalue = PageParams["sortvalue"].ToString();//正序或者倒序
            // The flag is true only for a non-empty value other than "0": "1" gives descending
            // (true), while "" and "0" give ascending (false).
            if (string.IsNullOrEmpty(svalue))
            {
                Context["sortvalue"] = false;
            }
            else {
                if (svalue == "0")//0是递增，1是递减
                    Context["sortvalue"] = false;
                else
                    Context["sortvalue"] = true;
            }
            if (!PageParams.ContainsKey("showredword")) PageParams.Add("showredword", string.Empty);
            string sredtype=PageParams["showredword"].ToString();//显示红字排序方式
            // The literal string "null" is treated like an empty value here and for
            // showredwordvalue, which hides the red-bill sort option.
            if (string.IsNullOrEmpty(sredtype)||sredtype=="null")
            {
                Context["showredbill"] = false;
                Context["showredword"] = "";
            }
            else
            {
                Context["showredbill"] = true;
                Context["showredword"] = sredtype;
            }
            if (!PageParams.ContainsKey("showredwordvalue")) PageParams.Add("showredwordvalue", string.Empty);
            string sredvalue = PageParams["showredwordvalue"].ToString();//正序或者倒序
            if (string.IsNullOrEmpty(sredvalue)||sredvalue=="null")
                Context["showredwordvalue"] = false;
            else
            {
                if (sredvalue == "0")//0是递增，1是递减
                    Context["showredwordvalue"] = false;
                else
                    Context["showredwordvalue"] = true;
            }
            //radiobox列表
            Context["commonRadios"] = GetRadioDataSource(datavalues, datatexts);
        }


        private IHashObjectList GetRadioDataSource(string dataValues, string dataTexts)
        {
            string[] valuelists = dataValues.Split(',');
            string[] textlists = dataTexts.Split(',');
            // Both lists must split into the same count; for example "a,b" with "A" gives V=2;T=1
            // and throws. Each item pairs the value at index i, as datafields, with the text at
            // index i, as datatexts.
            if (valuelists.Length != textlists.Length) throw new Exception("输入参数错误！V=" + valuelists.Length + ";T=" + textlists.Length);
            IHashObjectList objList = new HashObjectList();
            for (int i = 0; i < valuelists.Length; i++)
            {
                IHashObject obj = new HashObject();
                obj["datafields"] = valuelists[i];
                obj["datatexts"] = textlists[i];
                objList.Add(obj);
            }
            return objList;
        }
    }
}
