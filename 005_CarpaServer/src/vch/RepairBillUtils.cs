using System;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Repair;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修单据帮助类：维修单据页面的下拉选项（value/text，同 WxJJInputService 的状态列表）与故障描述的查找。
    /// 各代码的含义取自过账检查与维修单据查询：
    /// 维修方式 wx_Bill_JieJian.RepairMode（PassWxSend、PassWxReplace、PassVchBatch_Helper 的检查与提示），
    /// 状态 WxBillListPagerSource.getState，是否保修 Detail.baoXiu，维修属性 wxProperty（维修单据导入）。
    /// </summary>
    public static class RepairBillUtils
    {
        private static IHashObjectList CreateList(object[] values, string[] texts)
        {
            IHashObjectList list = new HashObjectList();
            for (int i = 0; i < values.Length; i++)
            {
                IHashObject item = new HashObject();
                item["value"] = values[i];
                item["text"] = texts[i];
                list.Add(item);
            }
            return list;
        }

        private static IHashObjectList CreateStateList(int count, string flag)
        {
            object[] values = new object[count];
            string[] texts = new string[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = i;
                texts[i] = WxBillListPagerSource.getState(i, flag);
            }
            return CreateList(values, texts);
        }

        /// <summary>
        /// 维修方式：0 空，1 维修，2 送修，3 换机
        /// </summary>
        public static IHashObjectList GetRepairMode()
        {
            return CreateList(new object[] { 0, 1, 2, 3 }, new string[] { "空", "维修", "送修", "换机" });
        }

        /// <summary>
        /// 接件单商品的状态：待修理、已换机、维修完成、已送修、已送修返回、已取件
        /// </summary>
        public static IHashObjectList GetState()
        {
            return CreateStateList(6, "0");
        }

        /// <summary>
        /// 报修单商品的状态：待上门维修、已上门维修
        /// </summary>
        public static IHashObjectList GetCallState()
        {
            return CreateStateList(2, "1");
        }

        /// <summary>
        /// 是否保修：-1 否，0 非保内，1 保内
        /// </summary>
        public static IHashObjectList GetBaoXiu()
        {
            return CreateList(new object[] { -1, 0, 1 }, new string[] { "否", "非保内", "保内" });
        }

        /// <summary>
        /// 维修单据的表头：同其他单据的表头（BillUtils.LoadBillIndex，GP_NSelectBillIndex），维修品调入单的帮助类也这样读；无此单据时为 null
        /// </summary>
        public static IHashObject LoadRepairBillIndex(DbHelper dbHelper, int billnumberId)
        {
            return BillUtils.LoadBillIndex(dbHelper, billnumberId);
        }

        /// <summary>
        /// 维修单据的明细：单据类型所对应的明细表（过账所写的表，PassVchBatch_Helper.GetDataTableName）中本单据的行，
        /// 按 BillNumberID 读取；商品列 PTypeID 以明细的 typeid 给出（过账时 typeid 写入 PTypeID），其余列同过账的参数名
        /// </summary>
        private static IHashObjectList SelectDetails(DbHelper dbHelper, IHashObject bill, string columns, string where)
        {
            string table = new PassVchBatch_Helper(dbHelper, null).GetDataTableName((BillType)Convert.ToInt32(bill["billtype"])).GetValue<string>("dbname");
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            return dbHelper.Select("SELECT *, PTypeID AS typeid" + columns + " FROM " + table + " WHERE BillNumberID=@billnumberid" + where + " ORDER BY ID");
        }

        /// <summary>
        /// 维修品调入、调出、移位单的明细（wx_Bill_In、wx_Bill_Out、wx_Bill_Move），放入 details
        /// </summary>
        public static void LoadMoveBillDetails(DbHelper dbHelper, IHashObject bill)
        {
            string columns = Convert.ToInt32(bill["billtype"]) == (int)BillType.WX_MOVE_VCHTYPE ? "" : ", GoodsCostPrice AS goodsnumberprice";
            bill["details"] = SelectDetails(dbHelper, bill, columns, "");
        }

        /// <summary>
        /// 替换单的明细（wx_Bill_Replace），放入 details
        /// </summary>
        public static void LoadChangeBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["details"] = SelectDetails(dbHelper, bill, ", GoodsCostPrice AS goodsnumberprice", "");
        }

        /// <summary>
        /// 自营销售单、去电单的明细（wx_Bill_Self、wx_Bill_Goto）：过账以 InOrOut 'O' 写出库表格（detailsout），'I' 写入库表格（detailsin）
        /// </summary>
        public static void LoadSelfGoToBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["detailsout"] = SelectDetails(dbHelper, bill, ", GoodsCostPrice AS goodsnumberprice", " AND InOrOut='O'");
            bill["detailsin"] = SelectDetails(dbHelper, bill, "", " AND InOrOut='I'");
        }

        /// <summary>
        /// 接件单、报修单的明细（wx_Bill_JieJian、wx_Bill_Call），放入 details；过账把其他费用 expense 写入 Total
        /// </summary>
        public static void LoadReceiveCallBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["details"] = SelectDetails(dbHelper, bill, ", Total AS expense", "");
        }

        /// <summary>
        /// 收货单的明细（wx_Bill_GetBack），放入 details
        /// </summary>
        public static void LoadGetBackBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["details"] = SelectDetails(dbHelper, bill, "", "");
        }

        /// <summary>
        /// 发货单的明细（wx_Bill_Send），放入 details
        /// </summary>
        public static void LoadSendBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["details"] = SelectDetails(dbHelper, bill, "", "");
        }

        /// <summary>
        /// 回收单的明细（wx_Bill_SendBack），放入 details
        /// </summary>
        public static void LoadSendBackBillDetail(DbHelper dbHelper, IHashObject bill)
        {
            bill["details"] = SelectDetails(dbHelper, bill, "", "");
        }

        /// <summary>
        /// 回收状态（明细的 recyclestate）：1 回收（Detail.recyclestate 的说明），0 无名称
        /// </summary>
        public static IHashObjectList GetRecycleState()
        {
            return CreateList(new object[] { 0, 1 }, new string[] { "", "回收" });
        }

        /// <summary>
        /// 维修属性：0 正常商品，1 维修商品
        /// </summary>
        public static IHashObjectList GetWxProperty()
        {
            return CreateList(new object[] { 0, 1 }, new string[] { "正常商品", "维修商品" });
        }

        /// <summary>
        /// 按录入的编号或拼音码查找故障描述（条件同 SelectErrDesDataSource），只有一条匹配时返回该条，否则返回 null
        /// </summary>
        public static IHashObject GetErrDes(DbHelper dbHelper, IHashObject filterStr)
        {
            dbHelper.AddParameter("filterstr", "%" + filterStr.GetValue<string>("FilterStr", "") + "%");
            IHashObjectList data = dbHelper.Select("SELECT * FROM wx_ErrDescription WHERE ErrCode LIKE @filterstr OR ErrPyCode LIKE @filterstr ORDER BY ErrCode");
            return data.Count == 1 ? data[0] : null;
        }
    }
}
