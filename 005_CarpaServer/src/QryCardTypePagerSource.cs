/*
 * Serves paged query results for a card-type listing. When the caller passes an empty parameter
 * hash, the constructor first fills default filters: an empty name and price type, and -1 for card
 * type and state. DoQuery later passes these filters, plus the current user's operator flag and
 * branch, to the FZGetVipTypeCount procedure.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer;

[Serializable]
[DelayQueryAttribute]
public class QryCardTypePagerSource : XWDbPagerDataSource
{
    public QryCardTypePagerSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
    {
        // Defaults are filled only when the hash is entirely empty; a partly filled hash is stored
        // unchanged.
        if (pageParams.Count == 0)
        {
            pageParams["typeName"] = string.Empty;
            pageParams["cardType"] = -1;
            pageParams["state"] = -1;
            pageParams["pricetypeid"] = string.Empty;
        }

        queryParams = pageParams;
    }


    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        // The long timeout applies to this helper before the procedure runs.
        dbHelper.CommandTimeout = 2000;
        return dbHelper.ExecuteProcedure("FZGetVipTypeCount",
                                         queryParams["typeName"],
                                         queryParams["cardType"],
                                         queryParams["state"],
                                         queryParams["pricetypeid"],
                                         AppUtils.UserInfo.IsJmOperator,
                                         AppUtils.UserInfo.BranchID
                                         );
    }

}
