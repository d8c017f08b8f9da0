/*
 * Reads and checks product unit data for bill import; each method returns null on success or an
 * error message on failure, and passes IDs and rates back through ref or out parameters.
 * AchieveProductUnitInfo finds a product's float (assistant) unit, the unit set for the chosen
 * sale, buy or stock role, and its base unit, while AchieveProductUnitInfoFloatBaseOnly finds only
 * the float and base units. ExistsCheck resolves a unit user code for a product and rejects it
 * when it equals the float unit ID passed in, the same kind of ID the other two methods return.
 * Each method adds named parameters to the caller's DbHelper just before its single query.
 */
namespace CarpaServer.ImportService.BillProcessActions
{
    using Galbenia.Web.Script;

    public static class UnitProcessAction
    {
        /// <summary>
        /// An empty user code is not an error: the method returns null at once and leaves unitId
        /// and rate as the caller set them. Any other code resets unitId to 0 before the lookup.
        /// </summary>
        public static string ExistsCheck(string unitUserCode, string productID, int floatUnitID, MUnitType mUnitType, ref int unitId, ref decimal rate, DbHelper dbHelper, CarpaServer.ImportService.BillModel.ConfigInfo configInfo)
        {
            if (unitUserCode == string.Empty)
            {
                return null;
            }
            unitId = 0;
            
            System.Text.StringBuilder sql = new System.Text.StringBuilder(500);
            sql.Append(" SELECT U.unitsid, UE.rate ");
            sql.Append(" FROM PType_Units U ");
            sql.Append(" INNER JOIN PType_Units_Ext UE ON U.UnitsId = Ue.UnitsId ");
            // The unit must carry the given user code and also have an extension row for this
            // product, so a code that exists only for other products is reported as not found.
            sql.Append(" WHERE U.UserCode = @UnitUserCode AND UE.PtypeID = @ProductID ");
            
            dbHelper.AddParameter("@UnitUserCode", unitUserCode);
            dbHelper.AddParameter("@ProductID", productID);

            IHashObject unitObj = dbHelper.SelectFirstRow(sql.ToString());
            if (unitObj == null)
            {
                return "单位不存在，或单位不属于该商品！";
            }

            // Missing columns fall back to unitsid 0, which is then reported as a read error, and
            // to rate 1.
            unitId = unitObj.GetValue<int>("unitsid", 0);
            rate = unitObj.GetValue<decimal>("rate", 1);

            if (unitId == 0)
            {
                return "单位信息读取错误！";
            }
            else if (unitId == floatUnitID)
            {
                // A unit equal to the float unit is refused with a message naming the role; for
                // example, floatUnitID 7 and a looked-up unitsid 7 with SaleUnit returns the
                // sale-unit message. A role outside the three cases leaves errMsg null, so the
                // check passes.
                string errMsg = null;
                switch (mUnitType)
                {
                    case MUnitType.SaleUnit:
                        errMsg = "销售单位不能为浮动的单位";
                        break;
                    case MUnitType.BuyUnit:
                        errMsg = "采购单位不能为浮动的单位";
                        break;
                    case MUnitType.StockUnit:
                        errMsg = "库存单位不能为浮动的单位";
                        break;
                }
                return errMsg;
            }
            return null;
        }

        /// <summary>
        /// Out values start at 0 for IDs and 1 for rates, so every early return leaves them at
        /// these defaults.
        /// </summary>
        public static string AchieveProductUnitInfo(string productID, MUnitType mUnitType, out int floatUnitId, out decimal floatUnitRate, out int MUnitId, out decimal MUnitRate, out int BaseUnitId, DbHelper dbHelper, CarpaServer.ImportService.BillModel.ConfigInfo configInfo)
        {
            floatUnitId = 0;
            floatUnitRate = 1;
            MUnitId = 0;
            MUnitRate = 1;
            BaseUnitId = 0;

            System.Text.StringBuilder sql = new System.Text.StringBuilder(500);
            sql.Append(" SELECT P.typeid, P.assistantunitid, P.baseunitid, UE1.rate AS floatrate, UE2.unitsId, UE2.rate ");
            // The product row comes from a subquery filtered by ID and every join is a LEFT JOIN,
            // so a product with no float or role unit still yields a row with null unit columns;
            // only an unknown product gives no row.
            sql.Append(" FROM ( SELECT typeId, AssistantUnitId, SaleUnitId, BuyUnitId, StockUnitId, baseunitid ");
            sql.Append(" FROM dbo.ptype WHERE typeId = @ProductID ) P ");
            sql.Append(" LEFT JOIN dbo.PType_Units U1 ON P.AssistantUnitId = U1.UnitsId ");
            sql.Append(" LEFT JOIN dbo.PType_Units_Ext UE1 ON p.AssistantUnitId = UE1.UnitsId AND P.typeId = UE1.PtypeID ");
            // The role decides which of the product's unit columns is joined to UE2, which
            // supplies the unitsId and rate read below.
            switch (mUnitType)
            {
                case MUnitType.SaleUnit:
                    sql.Append(" LEFT JOIN dbo.PType_Units U2 ON P.SaleUnitId = U1.UnitsId ");
                    sql.Append(" LEFT JOIN dbo.PType_Units_Ext UE2 ON p.SaleUnitId = UE2.UnitsId AND P.typeId = UE2.PtypeID");
                    break;
                case MUnitType.BuyUnit:
                    sql.Append(" LEFT JOIN dbo.PType_Units U2 ON P.BuyUnitId = U1.UnitsId ");
                    sql.Append(" LEFT JOIN dbo.PType_Units_Ext UE2 ON p.BuyUnitId = UE2.UnitsId AND P.typeId = UE2.PtypeID");
                    break;
                case MUnitType.StockUnit:
                    sql.Append(" LEFT JOIN dbo.PType_Units U2 ON P.StockUnitId = U1.UnitsId ");
                    sql.Append(" LEFT JOIN dbo.PType_Units_Ext UE2 ON p.StockUnitId = UE2.UnitsId AND P.typeId = UE2.PtypeID");
                    break;
            }
            
            dbHelper.AddParameter("@ProductID", productID);

            IHashObject productObj = dbHelper.SelectFirstRow(sql.ToString());
            if (productObj == null)
            {
                return "商品单位信息读取失败";
            }

            // A null, empty or "0" assistantunitid means the product has no float unit, kept as ID
            // 0 with rate 1; any other value that still reads as 0 when read as an int is treated
            // as a read error.
            if (string.IsNullOrEmpty(productObj.GetValue<string>("assistantunitid", string.Empty)) || productObj.GetValue<string>("assistantunitid") == "0")
            {
                floatUnitId = 0;
                floatUnitRate = 1;
            }
            else
            {
                floatUnitId = productObj.GetValue<int>("assistantunitid", 0);
                floatUnitRate = productObj.GetValue<decimal>("floatrate", 1);
                if (floatUnitId == 0)
                {
                    return "浮动单位信息读取错误！";
                }
            }
            
            // The role message is chosen before the checks because both a missing unitsid and one
            // that reads as 0 return it; a role outside the three cases returns an empty string
            // here instead of null.
            string errMsg = string.Empty;
            switch (mUnitType)
            {
                case MUnitType.SaleUnit:
                    errMsg = "销售单位信息读取错误";
                    break;
                case MUnitType.BuyUnit:
                    errMsg = "采购单位信息读取错误";
                    break;
                case MUnitType.StockUnit:
                    errMsg = "库存单位信息读取错误";
                    break;
            }
            if (string.IsNullOrEmpty(productObj.GetValue<string>("unitsid", string.Empty)))
            {
                return errMsg;
            }
            else
            {
                MUnitId = productObj.GetValue<int>("unitsid", 0);
                MUnitRate = productObj.GetValue<decimal>("rate", 1);
                // BaseUnitId is filled only on this path, so it stays 0 whenever the role unit is
                // missing.
                BaseUnitId = productObj.GetValue<int>("baseunitid", 0);
                if (MUnitId == 0)
                {
                    return errMsg;
                }
                return null;
            }
        }

        /// <summary>
        /// Runs the same product and float-unit query as AchieveProductUnitInfo but without the
        /// role join, and fills BaseUnitId on every successful path.
        /// </summary>
        public static string AchieveProductUnitInfoFloatBaseOnly(string productID, out int floatUnitId, out decimal floatUnitRate, out int BaseUnitId, DbHelper dbHelper, CarpaServer.ImportService.BillModel.ConfigInfo configInfo)
        {
            floatUnitId = 0;
            floatUnitRate = 1;
            BaseUnitId = 0;

            System.Text.StringBuilder sql = new System.Text.StringBuilder(500);
            sql.Append(" SELECT P.typeid, P.assistantunitid, P.baseunitid, UE1.rate AS floatrate ");
            sql.Append(" FROM ( SELECT typeId, AssistantUnitId, SaleUnitId, BuyUnitId, StockUnitId, baseunitid ");
            sql.Append(" FROM dbo.ptype WHERE typeId = @ProductID ) P ");
            sql.Append(" LEFT JOIN dbo.PType_Units U1 ON P.AssistantUnitId = U1.UnitsId ");
            sql.Append(" LEFT JOIN dbo.PType_Units_Ext UE1 ON p.AssistantUnitId = UE1.UnitsId AND P.typeId = UE1.PtypeID ");
                   
            dbHelper.AddParameter("@ProductID", productID);

            IHashObject productObj = dbHelper.SelectFirstRow(sql.ToString());
            if (productObj == null)
            {
                return "商品单位信息读取失败";
            }

            if (string.IsNullOrEmpty(productObj.GetValue<string>("assistantunitid", string.Empty)) || productObj.GetValue<string>("assistantunitid") == "0")
            {
                floatUnitId = 0;
                floatUnitRate = 1;
            }
            else
            {
                floatUnitId = productObj.GetValue<int>("assistantunitid", 0);
                floatUnitRate = productObj.GetValue<decimal>("floatrate", 1);
                if (floatUnitId == 0)
                {
                    return "浮动单位信息读取错误！";
                }
            }
            
            // The base unit falls back to 0 when the column is null.
            BaseUnitId = productObj.GetValue<int>("baseunitid", 0);
            
            return null;
        }

    }
}
