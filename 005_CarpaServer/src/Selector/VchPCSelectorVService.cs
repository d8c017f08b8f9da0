/*
 * Page service for a multi-select color list (title "颜色选择"). Initialize copies PageParams into a
 * new hash. InitializeGrid then writes the grid settings and column definitions into Context and
 * copies the resolved field names back into that hash. VchPCSelectorDS is built from the same
 * hash, so the data source sees both the caller's parameters and the resolved fields.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Selector
{
    /// <summary>
    /// PGN_VchPCSelector_V页面服务对象。
    /// </summary>
    public class VchPCSelectorVService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            IHashObject obj = new HashObject();

            // The copy means that the writes InitializeGrid makes to Params land in obj and not in
            // PageParams.
            PageParams.CopyTo(obj);
            Context["pagernumericcount"] = 5;
            InitializeGrid(obj);
            Context["typeds"] = new VchPCSelectorDS(obj);
        }

        public void InitializeGrid(IHashObject Params)
        {
            IHashObjectList objListInfoGrid = new HashObjectList();
            IHashObject info = new HashObject();  // 组件的列
            Context["isselectmore"] = true;
            // isnofilter is true when filter is missing or empty.
            Context["isnofilter"] = string.IsNullOrEmpty(Params.GetValue<string>("filter"));
            Context["gridwidth"] = 437;
            Context["reporttitle"] = "颜色选择";
            Context["typeidfield"] = "pcrec"; //下面所有传输的列的参数都得在这里有初始值，否则就报错
            Context["paridfield"] = "";
            Context["sonnumfield"] = "";
            // Defaults are "pcrec" for the data field and "pcfullname" for the display field,
            // unless the caller passed a non-empty value.
            Context["returndatafield"] = (!string.IsNullOrEmpty(Params.GetValue<string>("returndatafield"))) ?
                Params.GetValue<string>("returndatafield") : "pcrec";
            Context["returndisplayfield"] = (!string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield"))) ?
                Params.GetValue<string>("returndisplayfield") : "pcfullname";


            // Three column definitions follow: two read-only text columns of type "1" and a
            // sortable qty column of type "4". Their datafield names are lower-case, matching the
            // table that VchPCSelectorDS returns.
            info = new HashObject();
            info["type"] = "1";
            info["datafield"] = "pcusercode";
            info["label"] = "颜色条码";
            info["tag"] = "";
            info["visible"] = "1";
            info["readonly"] = "1";
            info["mustinput"] = "0";
            objListInfoGrid.Add(info);

            info = new HashObject();
            info["type"] = "1";
            info["datafield"] = "pcfullname";
            info["label"] = "颜色名称";
            info["tag"] = "";
            info["visible"] = "1";
            info["readonly"] = "1";
            info["mustinput"] = "0";

            objListInfoGrid.Add(info);
            info = new HashObject();
            info["type"] = "4";
            info["datafield"] = "qty";
            info["typename"] = "qty";
            info["label"] = "数量";
            info["allowsort"] = 1;
            info["tag"] = "";
            // The qty column is hidden only when QtyShow is present and false, the same condition
            // that sends bHaveQty as "0".
            info["visible"] = (Params.ContainsKey("QtyShow") && !Params.GetValue<bool>("QtyShow")) ? "0" : "1";
            info["readonly"] = "1";
            info["mustinput"] = "0";
            objListInfoGrid.Add(info);

            Context["InfoGridField"] = objListInfoGrid;
            // The resolved settings are copied back into Params, which is the obj the data source
            // is built from.
            Params["typeidfield"] = Context["typeidfield"];
            Params["paridfield"] = Context["paridfield"];
            Params["sonnumfield"] = Context["sonnumfield"];
            Params["returndatafield"] = Context["returndatafield"];
            Params["returndisplayfield"] = Context["returndisplayfield"];
        }


        #region event

        #endregion

        #region util

        #endregion
    }
}
