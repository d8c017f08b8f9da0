/*
 * Seven menu handlers share one flow. Each fills a selector hash, opens RSSingleAction modally
 * with it, and on the selector form's Ok event takes its RowData. It writes checktype and a
 * display typename into that row, then opens CheckReportCommonAction modally with the row as
 * PageParams. The handlers differ only in selectortype (vp, ve, vb, vs, va, vk, vd), flag (4 for
 * the first, 1 for the rest) and the checktype/typename pair.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// The selector runs with selectortype vp and flag "4", unlike every other handler here, which
    /// passes flag "1". The chosen row goes on with checktype ptype.
    /// </summary>
    public class LIMIT_SYSTEM_PTYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            // typeid 00000 with isnext "1" sets the selector's starting node. isson, isstop and
            // islimit are integers, while flag, isnext and isselectfather are strings, so the
            // value types differ by key.
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "vp";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "4";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            // PageParams is assigned before ExecuteModal so the selector opens with this hash.
            action.PageParams = hash;
            action.ExecuteModal();

            // The anonymous Ok handler captures action. When the selector confirms, it reads
            // RowData via an as-cast to RSSingleAction.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                // checktype and typename are written into the selected row so
                // CheckReportCommonAction receives them alongside the row's own fields.
                rowdata["checktype"] = "ptype";
                rowdata["typename"] = "商品";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();                
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype ve and flag "1". The selected row reaches
    /// CheckReportCommonAction tagged with checktype employee.
    /// </summary>
    public class LIMIT_SYSTEM_ETYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "ve";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            // The selector action comes from the factory with an empty argument array. Its hash is
            // set before the modal call.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            // On Ok, the selected row gets checktype employee and typename 职员 before being handed
            // to the shared check report page.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                rowdata["checktype"] = "employee";
                rowdata["typename"] = "职员";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype vb and flag "1". The chosen row is tagged checktype btype.
    /// </summary>
    public class LIMIT_SYSTEM_BTYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "vb";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            // Handler reuses the captured selector action. The row it reads becomes the report's
            // PageParams after the two tags are added.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                // checktype btype pairs with typename 往来单位. Each handler in this file sets a
                // distinct pair.
                rowdata["checktype"] = "btype";
                rowdata["typename"] = "往来单位";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype vs. The confirmed row is passed on with checktype stype.
    /// </summary>
    public class LIMIT_SYSTEM_STYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "vs";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            // On Ok, the selected row's checktype becomes stype and its typename 分支机构. Then the
            // check report opens modally.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                rowdata["checktype"] = "stype";
                rowdata["typename"] = "分支机构";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype va and flag "1". The report receives checktype areatype.
    /// </summary>
    public class LIMIT_SYSTEM_AREATYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "va";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                // The row is tagged areatype / 地区 before it replaces the report action's
                // PageParams.
                rowdata["checktype"] = "areatype";
                rowdata["typename"] = "地区";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype vk. The confirmed row is sent with checktype stock.
    /// </summary>
    public class LIMIT_SYSTEM_STOCKUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "vk";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                // checktype stock and typename 仓库 are added to the selector's row. That row then
                // becomes the report's parameters.
                rowdata["checktype"] = "stock";
                rowdata["typename"] = "仓库";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }

    /// <summary>
    /// Same flow with selectortype vd and flag "1". The report receives checktype department.
    /// </summary>
    public class LIMIT_SYSTEM_DTYPEUSER_CHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            #region hash
            IHashObject hash = new HashObject();
            hash["typename"] = "";
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["filter"] = "";
            hash["isselectfather"] = "0";//新建参数 增加isselectfather，表示是否允许选择父节点
            hash["selectortype"] = "vd";
            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "1";
            //编码
            hash["rsprocedurename"] = "Web_ReportSelector";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();

            // On Ok, the handler reads RowData from the captured RSSingleAction and sets checktype
            // department and typename 部门 on it. It then opens CheckReportCommonAction modally.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as CarpaClient.ReportSelectorBase.RSSingleAction).RowData);
                rowdata["checktype"] = "department";
                rowdata["typename"] = "部门";

                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CheckReportCommonAction), new object[0]);
                comaction.PageParams = rowdata;
                // The report opens modally with the tagged row as its parameters, like the other
                // six handlers.
                comaction.ExecuteModal();
            };
        }
    }
}
