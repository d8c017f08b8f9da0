/*
 * Defines one menu entry per code-transfer kind. Each is a BaseMenu subclass whose
 * ExecuteCreatPage fills a parameter object with parid, dbname and t and opens a transfer page in
 * the MDI area through ActionFormEvent.doExecuteMDI, hosted by the menu's _Form. Across the ten
 * entries, t runs from "1" to "10" with no repeats. Some entries share a page type and differ only
 * in parameters, such as the customer and supplier entries, which both use
 * DataTransfer_BtypeAction with dbname "btype".
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaClient.Auditing;
using CarpaClient.Stock;
using Carpa.Silverlight;
using CarpaClient.Vch;
using CarpaClient.Report;
using CarpaClient.Account;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// DataTransfer 产品代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_PTYPE_MOVE : BaseMenu
    {
        /// <summary>
        /// Every code-transfer menu opens the transfer page of its kind (DataTransfer_XxxAction); only parid, dbname and t
        /// differ.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            po["parid"] = "00000";
            po["dbname"] = "ptype";
            po["t"] = "1";
            // The page action is created fresh on each menu click, so every opening starts with
            // its own parameters.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_PtypeAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 客户代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_KH_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            // Same page type and dbname as the supplier entry. Only parid "00001" and t "2" set
            // this entry apart.
            po["parid"] = "00001";
            po["dbname"] = "btype";
            po["t"] = "2";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_BtypeAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 供货商代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_GHS_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            // Differs from the customer entry only by parid "00002" and t "3".
            po["parid"] = "00002";
            po["dbname"] = "btype";
            po["t"] = "3";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_BtypeAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 员工代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_EMPLOYEE_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            po["parid"] = "00000";
            po["dbname"] = "employee";
            po["t"] = "4";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_EtypeAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 仓库代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_CHCK_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            po["parid"] = "00000";
            po["dbname"] = "stock";
            po["t"] = "5";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_KtypeAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 职业类代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_ZJL_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            // The ac_items entries (t 6 to 9) use longer parid values than the other entries, and
            // each opens its own transfer page type.
            po["parid"] = "0000100004";
            po["dbname"] = "ac_items";
            po["t"] = "6";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_YhAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 其它收入类转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_QTSR_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            po["parid"] = "0000300003";
            po["dbname"] = "ac_items";
            po["t"] = "7";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_QtsrAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 费用类型类转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_FYLX_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            // Same dbname as the neighbouring ac_items entries. The parid and the page type set
            // this entry apart.
            po["parid"] = "0000400003";
            po["dbname"] = "ac_items";
            po["t"] = "8";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_FyAction)), po, _Form);
        }
    }
    /// <summary>
    /// DataTransfer 部门类代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_GDZC_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            // Another ac_items entry, with its own parid, t "9" and DataTransfer_GdzcAction.
            po["parid"] = "0000100002";
            po["dbname"] = "ac_items";
            po["t"] = "9";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_GdzcAction)), po, _Form);

        }
    }
    /// <summary>
    /// DataTransfer 区域代码转移
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_AREA_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject po = new HashObject();
            po = new HashObject();
            po["parid"] = "00000";
            po["dbname"] = "areatype";
            // The highest t value among the ten entries.
            po["t"] = "10";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.DataTransfer_AreaAction)), po, _Form);

        }
    }
}
