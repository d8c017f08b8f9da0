/*
 * Two menu entries that open a data transfer page in an MDI window through ActionFormEvent. Each
 * passes a parameter set with a starting parid, a table name in dbname and a code in t. The
 * department entry uses its own action and table, and the second entry uses another action over
 * ac_items.
 */
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 销售深度管理里的部门调整
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_DTYPE_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["parid"] = "00000";
            param["dbname"] = "department";
            param["t"] = "11";
            new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Service.DataTransfer_DtypeAction), new object[0]), param, _Form);
        }
    }

    /// <summary>
    /// Follows the same steps as the department entry, but uses DataTransfer_XjzhAction with parid
    /// 0000100003, dbname ac_items and t "17".
    /// </summary>
    public class LIMIT_NORMAL_OPERATOR_XJZH_MOVE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["parid"] = "0000100003";
            param["dbname"] = "ac_items";
            param["t"] = "17";
            new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Service.DataTransfer_XjzhAction), new object[0]), param, _Form);
        }
    }

}
