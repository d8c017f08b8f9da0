/*
 * Checks the related parties and the employee on a bill before it is saved, returning an
 * ErrorMsgKey instead of throwing. Each check adds parameters to the caller's DbHelper and runs a
 * stored procedure whose return value maps to a key.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Vch.NewVch.Utils
{
    public static class BaseInfoCheck
    {
        #region 业务关系单位内码检查 （将原BillBase的checker功能复制过来）

        public static ErrorMsgUtil.ErrorMsgKey RelatedPartyCheck(string RelatedPartyForSettlementID, string RelatedPartyID, bool isNoRPTypeDiff,
                                                                 RelatedPartyType rpType, string userID, DbHelper dbHelper)
        {

            string RPType = null;
            string RPTypeForSettlement = null;

            // The first five characters of an ID are its type prefix; a non-empty ID shorter than
            // five characters throws.
            RPTypeForSettlement = string.IsNullOrEmpty(RelatedPartyForSettlementID) ? null : RelatedPartyForSettlementID.Substring(0,5);
            RPType = string.IsNullOrEmpty(RelatedPartyID) ? null : RelatedPartyID.Substring(0, 5);

            // Prefix checks are skipped when type differences are allowed or any party type is
            // accepted; the procedure below still runs.
            if (isNoRPTypeDiff || RelatedPartyType.All == rpType)
            {
                #region if no need for Check ,then jump this

                #endregion
            }
            else
            {
                if(!string.IsNullOrEmpty(RelatedPartyForSettlementID))
                {
                    // Customers need prefix 00001 and suppliers 00002; a supplier with a 00001
                    // settlement ID returns here before the procedure is called.
                    if ((rpType == RelatedPartyType.Customer && RPTypeForSettlement != "00001")) return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyForSettlementInfo;
                    if ((rpType == RelatedPartyType.Supplier && RPTypeForSettlement != "00002")) return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyForSettlementInfo;
                }
                 if(!string.IsNullOrEmpty(RelatedPartyID))
                {
                    if ((rpType == RelatedPartyType.Customer && RPType != "00001")) return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyInfo;
                    if ((rpType == RelatedPartyType.Supplier && RPType != "00002")) return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyInfo;
                }
               
            }
            #region sp
            // Parameters go onto the helper passed in, added to whatever it already holds.
            dbHelper.AddParameter("@UserID", userID);
            dbHelper.AddParameter("@RelatedPartyForSettlementID", RelatedPartyForSettlementID);
            dbHelper.AddParameter("@RelatedPartyID", RelatedPartyID);

            // Passes the fifth prefix character, so 00002 gives '2'; an empty ID gives '0'.
            dbHelper.AddParameter("@RelatedPartyForSettlementType", RPTypeForSettlement == null ? '0' : RPTypeForSettlement[4]);
            dbHelper.AddParameter("@RelatedPartyType", RPType == null ? '0' : RPType[4]);
            dbHelper.AddParameter("@BtypeAll", isNoRPTypeDiff);

            int returnValue = dbHelper.ExecuteReturnValueProcedure("GP_BillSaveCheckerBtype");
            // Return values 1 and 2 map to the two keys; any other value falls through to NoError.
            if (returnValue != 0)
            {
                if (returnValue == 1)
                    return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyForSettlementInfo;
                if (returnValue == 2)
                    return ErrorMsgUtil.ErrorMsgKey.InvalidRelatedPartyInfo;
            }

            #endregion

            return ErrorMsgUtil.ErrorMsgKey.NoError;
   
        }

        public static ErrorMsgUtil.ErrorMsgKey EmployeeCheck(string employeeID, string userID, DbHelper dbHelper)
        {
            dbHelper.AddParameter("@UserID", userID);
            dbHelper.AddParameter("@EmployeeID", employeeID);

            // Only return value 1 is an error; 0 and any other value give NoError.
            int returnValue = dbHelper.ExecuteReturnValueProcedure("GP_BillSaveChecker_Employee");
            if (returnValue != 0)
            {
                if (returnValue == 1)
                    return ErrorMsgUtil.ErrorMsgKey.InvalidEmployeeInfo;
            }
            
            return ErrorMsgUtil.ErrorMsgKey.NoError;
        }
        #endregion
    }
}
