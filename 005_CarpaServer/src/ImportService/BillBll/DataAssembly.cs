/*
 * Turns flat spreadsheet rows into bill objects with detail lists, using reflection. The
 * AssemblyBills* methods walk the rows and cut them into groups, each starting at a row with a
 * non-empty BillCode. Each group goes to an AssemblyBill* method, which fills the bill header from
 * the group's first row and builds one detail per row, split between Details1 and Details2 by the
 * row's InorOut cell. The *Pro variants map onto public properties and the others onto public
 * fields. The overloads taking a Results list also record one validation entry per row.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillBll;
using CarpaServer.ImportService.BillModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// Holds no state; each method works only on its arguments.
    /// </summary>
    public class DataAssembly
    {
        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="ExcelData">从Excel读取的原始数据集合。</param>
        /// <returns></returns>
        public static List<T> AssemblyBillsPro<T, U>(HashObjectList ExcelData) where T : new() where U : new()
        {
            //excel行数计数
            int RowCount = 0;

            //返回值
            List<T> BillList = new List<T>();

            //单据集合
            HashObjectList BillData = new HashObjectList();

            //遍历Excel
            foreach (IHashObject RowData in ExcelData)
            {
                //若RowData存在单据号，则代表其为新单据的开始；且不为第一张单据（即执行BillData!=null）；
                if (!string.IsNullOrEmpty(RowData["BillCode"].ToString()) && BillData.Count > 0)
                {
                    // A row that opens a new bill first closes the previous group. With BillCode
                    // values A, "", "", B, "", the rows form two bills, of three rows and two
                    // rows.
                    BillList.Add(DataAssembly.AssemblyBillPro<T, U>(BillData));
                    BillData = null;
                }

                // BillData is set to null after being handed off and is recreated here, so each
                // bill gets its own row list.
                if (BillData == null) BillData = new HashObjectList();
                BillData.Add(RowData);

                //如果已经读到最后一行，则直接组装
                if (RowCount + 1 == ExcelData.Count) BillList.Add(DataAssembly.AssemblyBillPro<T, U>(BillData));

                // RowCount is the zero-based index of the row just handled. The last-row check
                // above runs before the increment, so the final group is assembled even though no
                // later BillCode closes it. An empty ExcelData yields an empty list.
                RowCount++;

            }

            return BillList;
        }

        /// <summary>
        ///  组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="ExcelData">从Excel读取的原始数据集合。</param>
        /// <param name="Results">当前循环的校验结果集合。</param>
        /// <returns></returns>
        public static List<T> AssemblyBillsPro<T, U>(HashObjectList ExcelData, List<ResultData> Results) where T : new() where U : new()
        {
            //excel行数计数
            int RowCount = 0;

            //返回值
            List<T> BillList = new List<T>();

            //单据集合
            HashObjectList BillData = new HashObjectList();

            //遍历Excel
            foreach (IHashObject RowData in ExcelData)
            {
                // Each row gets exactly one entry, in row order, whose rowid is the zero-based row
                // index. The entry is -2 with a message when InorOut is neither 出库 nor 入库, and 1
                // otherwise. Entries are added before grouping, so a bad row still becomes part of
                // a bill.
                if (RowData["InorOut"].ToString() != "出库" && RowData["InorOut"].ToString() != "入库") Results.Add(new ResultData { rowid = RowCount, returnid = -2, errmsg = "出入库列请填写出库或入库" });
                else Results.Add(new ResultData { rowid = RowCount, returnid = 1, errmsg = "" });

                //若RowData存在单据号，则代表其为新单据的开始；且不为第一张单据（即执行BillData!=null）；
                if (!string.IsNullOrEmpty(RowData["BillCode"].ToString()) && BillData.Count > 0)
                {
                    BillList.Add(DataAssembly.AssemblyBillPro<T, U>(BillData));
                    BillData = null;
                }

                if (BillData == null) BillData = new HashObjectList();
                BillData.Add(RowData);

                //如果已经读到最后一行，则直接组装
                if (RowCount + 1 == ExcelData.Count) BillList.Add(DataAssembly.AssemblyBillPro<T, U>(BillData));

                RowCount++;

            }

            return BillList;
        }

        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="BillData">组装的excel数据集合。</param>
        /// <returns></returns>
        public static T AssemblyBillPro<T, U>(HashObjectList BillData) where T : new() where U : new()
        {
            //定义属性类型
            Type type = typeof(T);

            //定义返回值
            T Bill = new T();

            //明细集合
            List<U> DetailList1 = new List<U>();

            // Stays null unless the group's first row has an InorOut column; only then are the
            // rows split between two lists.
            List<U> DetailList2 = null;

            //检查Excel中是否存在出入库列
            if (BillData[0].ContainsKey("InorOut")) DetailList2 = new List<U>();

            //当前明细类赋值为null
            PropertyInfo pro1 = null;

            // pro1 and pro2 are found while scanning the first row and are set after the loop
            // without a null check. So T needs a Details1 property, and also a Details2 property
            // when the first row has InorOut.
            PropertyInfo pro2 = null;

            //单据类属性
            var Properties = type.GetProperties();

            //单据明细类属性
            var DetailProperties = typeof(U).GetProperties();

            //数据行计数
            int DataCount = 0;

            //遍历BillData
            foreach (HashObject RowData in BillData)
            {
                //首行中，对应的值赋给Bill
                if (DataCount == 0)
                {
                    // Header values come only from the group's first row; later rows add details
                    // only. A property is set only when the row has a non-empty cell of the same
                    // name, converted with Convert.ChangeType to the property type.
                    foreach (var pro in Properties)
                    {
                        //若枚举到相应的属性，且属性存在于数据源中，则赋值
                        if (pro != null && pro.Name != "Details1" && pro.Name != "Details2" && RowData.ContainsKey(pro.Name) && RowData[pro.Name].ToString() != "") pro.SetValue(Bill, Convert.ChangeType(RowData[pro.Name], pro.PropertyType), null);
                        //记录明细集合属性
                        else if (pro.Name == "Details1") pro1 = pro;
                        else if (pro.Name == "Details2") pro2 = pro;
                    }
                }

                //遍历明细
                var Detail = DataAssembly.AssemblyDetailPro<U>(RowData);

                // With an InorOut column, 出库 rows go to Details2 and all other rows, including 入库,
                // go to Details1. Without the column, every row goes to Details1.
                if (DetailList2 != null && RowData["InorOut"].ToString() == "出库") DetailList2.Add(Detail);
                else DetailList1.Add(Detail);

                DataCount++;
            }

            //明细集合赋值

            if (DetailList2 != null) pro2.SetValue(Bill, DetailList2, null);
            // Details1 is assigned even when empty, so the bill always gets a list there.
            pro1.SetValue(Bill, DetailList1, null);

            return Bill;
        }

        /// <summary>
        /// 组装单据明细数据。
        /// </summary>
        /// <typeparam name="U">单据类明细类。</typeparam>
        /// <param name="RowData">excel明细行数据。</param>
        /// <returns></returns>
        public static U AssemblyDetailPro<U>(HashObject RowData) where U : new()
        {
            //定义属性类型
            Type itemType = typeof(U);

            //定义返回值
            U DetailItem = new U();

            // As in the field-based versions, a matching property with an empty cell keeps its
            // default value.
            var Properites = itemType.GetProperties();

            // Matches every public property of U by name against the row. Unlike the field
            // overload that takes a row count, nothing is filled in for a missing cell.
            foreach (var pro in Properites)
            {
                if (pro != null && RowData.ContainsKey(pro.Name) && RowData[pro.Name].ToString() != "")
                {
                    //将一般项赋值给单据明细
                    pro.SetValue(DetailItem, Convert.ChangeType(RowData[pro.Name], pro.PropertyType), null);
                }
            }
            //返回
            return DetailItem;

        }

        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="ExcelData">从Excel读取的原始数据集合。</param>
        /// <returns></returns>
        public static List<T> AssemblyBills<T, U>(HashObjectList ExcelData)
            where T : new()
            where U : new()
        {
            //excel行数计数
            int RowCount = 0;

            //返回值
            List<T> BillList = new List<T>();

            //单据集合
            HashObjectList BillData = new HashObjectList();

            //遍历Excel
            foreach (IHashObject RowData in ExcelData)
            {
                //若RowData存在单据号，则代表其为新单据的开始；且不为第一张单据（即执行BillData!=null）；
                if (!string.IsNullOrEmpty(RowData["BillCode"].ToString()) && BillData.Count > 0)
                {
                    // Uses the same grouping as AssemblyBillsPro, but assembles each group onto
                    // public fields with AssemblyBill.
                    BillList.Add(DataAssembly.AssemblyBill<T, U>(BillData));
                    BillData = null;
                }

                if (BillData == null) BillData = new HashObjectList();
                BillData.Add(RowData);

                //如果已经读到最后一行，则直接组装
                if (RowCount + 1 == ExcelData.Count) BillList.Add(DataAssembly.AssemblyBill<T, U>(BillData));

                RowCount++;

            }

            return BillList;
        }

        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="ExcelData">从Excel读取的原始数据集合。</param>
        /// <param name="Results">当前循环的校验结果集合。</param>
        /// <returns></returns>
        public static List<T> AssemblyBills<T, U>(HashObjectList ExcelData, List<ResultData> Results)
            where T : new()
            where U : new()
        {
            //excel行数计数
            int RowCount = 0;

            //返回值
            List<T> BillList = new List<T>();

            //单据集合
            HashObjectList BillData = new HashObjectList();

            //遍历Excel
            foreach (IHashObject RowData in ExcelData)
            {
                // Runs the same per-row InorOut check as the property overload: one entry per row,
                // with rowid the zero-based index and returnid -2 or 1.
                if (RowData["InorOut"].ToString() != "出库" && RowData["InorOut"].ToString() != "入库") Results.Add(new ResultData { rowid = RowCount, returnid = -2, errmsg = "出入库列请填写出库或入库" });
                else Results.Add(new ResultData { rowid = RowCount, returnid = 1, errmsg = "" });

                //若RowData存在单据号，则代表其为新单据的开始；且不为第一张单据（即执行BillData!=null）；
                if (!string.IsNullOrEmpty(RowData["BillCode"].ToString()) && BillData.Count > 0)
                {
                    BillList.Add(DataAssembly.AssemblyBill<T, U>(BillData));
                    BillData = null;
                }

                if (BillData == null) BillData = new HashObjectList();
                BillData.Add(RowData);

                //如果已经读到最后一行，则直接组装
                if (RowCount + 1 == ExcelData.Count) BillList.Add(DataAssembly.AssemblyBill<T, U>(BillData));

                RowCount++;
            }

            return BillList;
        }

        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="BillData">组装的excel数据集合。</param>
        /// <returns></returns>
        public static T AssemblyBill<T, U>(HashObjectList BillData)
            where T : new()
            where U : new()
        {
            //定义属性类型
            Type type = typeof(T);

            //定义返回值
            T Bill = new T();

            //明细集合
            List<U> DetailList1 = new List<U>();
            // Created only when the group's first row has an InorOut column.
            List<U> DetailList2 = null;

            //检查Excel中是否存在出入库列
            if (BillData[0].ContainsKey("InorOut")) DetailList2 = new List<U>();

            //当前明细类赋值为null
            FieldInfo fie1 = null;
            // fie1 and fie2 are set after the loop without null checks. So T needs a Details1
            // field, plus a Details2 field when InorOut is present.
            FieldInfo fie2 = null;

            //单据类属性
            var Fields = type.GetFields();

            //单据明细类属性
            var DetailFields = typeof(U).GetFields();

            //数据行计数
            int DataCount = 0;

            //遍历BillData
            foreach (HashObject RowData in BillData)
            {

                //首行中，对应的值赋给Bill
                if (DataCount == 0)
                {
                    // Fields other than Details1 and Details2 take the non-empty, same-named cells
                    // of the first row, converted to the field type.
                    foreach (var fie in Fields)
                    {
                        //若枚举到相应的属性，且属性存在于数据源中，则赋值
                        if (fie != null && fie.Name != "Details1" && fie.Name != "Details2" && RowData.ContainsKey(fie.Name) && RowData[fie.Name].ToString() != "") fie.SetValue(Bill, Convert.ChangeType(RowData[fie.Name], fie.FieldType));
                        //记录明细集合字段
                        else if (fie.Name == "Details1") fie1 = fie;
                        else if (fie.Name == "Details2") fie2 = fie;

                    }
                }
                // DataCount is the row's zero-based position within this bill, passed so the
                // detail can get a RowCount; the third row of a bill gets 2.
                var Detail = DataAssembly.AssemblyDetail<U>(RowData, DataCount);


                //加入出库列表，入库列表或者一般列表
                if (DetailList2 != null && RowData["InorOut"].ToString() == "出库") DetailList2.Add(Detail);
                else DetailList1.Add(Detail);


                DataCount++;
            }

            //明细集合赋值
            if (DetailList2 != null) fie2.SetValue(Bill, DetailList2);
            // Details1 receives a list even when it is empty.
            fie1.SetValue(Bill, DetailList1);

            return Bill;
        }

        /// <summary>
        /// 组装单据明细数据。
        /// </summary>
        /// <typeparam name="U">单据类明细类。</typeparam>
        /// <param name="RowData">excel明细行数据。</param>
        /// <returns></returns>
        public static U AssemblyDetail<U>(HashObject RowData) where U : new()
        {
            //定义属性类型
            Type itemType = typeof(U);

            //定义返回值
            U DetailItem = new U();

            //单据明细类属性
            var DetailFields = itemType.GetFields();

            // Plain field mapping: only non-empty, same-named cells are set, converted by
            // Convert.ChangeType, and other fields keep their defaults.
            foreach (var fie in DetailFields)
            {
                //若枚举到相应的属性，且属性存在于数据源中，则赋值
                if (fie != null && RowData.ContainsKey(fie.Name) && RowData[fie.Name].ToString() != "")
                {
                    //将一般项赋值给单据明细
                    fie.SetValue(DetailItem, Convert.ChangeType(RowData[fie.Name], fie.FieldType));
                }
            }
            //返回
            return DetailItem;

        }

        /// <summary>
        /// 组装单据明细数据。
        /// </summary>
        /// <typeparam name="U">单据类明细类型。</typeparam>
        /// <param name="RowData">excel明细行数据。</param>
        /// <param name="RowCount">当前excel行数。</param>
        /// <returns></returns>
        public static U AssemblyDetail<U>(HashObject RowData, int RowCount) where U : new()
        {
            //定义属性类型
            Type itemType = typeof(U);

            //定义返回值
            U DetailItem = new U();

            //单据明细类属性
            var DetailFields = itemType.GetFields();

            // Same mapping as above, plus a RowCount field filled from the argument.
            foreach (var fie in DetailFields)
            {
                //若枚举到相应的属性，且属性存在于数据源中，则赋值
                if (fie != null && RowData.ContainsKey(fie.Name) && RowData[fie.Name].ToString() != "")
                {
                    //将一般项赋值给单据明细
                    fie.SetValue(DetailItem, Convert.ChangeType(RowData[fie.Name], fie.FieldType));
                }
                else if (fie.Name == "RowCount")
                {
                    // Reached only when the row has no non-empty RowCount cell, so a value from
                    // the sheet wins over the position. The boxed int needs a field type that
                    // accepts an int.
                    fie.SetValue(DetailItem, RowCount);
                }
            }
            //返回
            return DetailItem;

        }


        /// <summary>
        /// 组装单据数据用于保存/修改操作。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="ExcelData">从Excel读取的原始数据集合。</param>
        /// <param name="Results">当前循环的校验结果集合。</param>
        /// <returns></returns>
        public static List<T> AssemblyBillsEx<T, U>(HashObjectList ExcelData, List<ResultData> Results)
            where T : new()
            where U : new()
        {
            //excel行数计数
            int RowCount = 0;

            //返回值
            List<T> BillList = new List<T>();

            //单据集合
            HashObjectList BillData = new HashObjectList();

            //遍历Excel
            foreach (IHashObject RowData in ExcelData)
            {
                //若RowData存在单据号，则代表其为新单据的开始；且不为第一张单据（即执行BillData!=null）；
                if (!string.IsNullOrEmpty(RowData["BillCode"].ToString()) && BillData.Count > 0)
                {
                    // Groups rows the same way as AssemblyBills but assembles each group with
                    // AssemblyBillEx. Unlike AssemblyBills, no per-row InorOut entries are added
                    // to Results.
                    BillList.Add(DataAssembly.AssemblyBillEx<T, U>(BillData));
                    BillData = null;
                }

                if (BillData == null) BillData = new HashObjectList();
                BillData.Add(RowData);

                //如果已经读到最后一行，则直接组装
                if (RowCount + 1 == ExcelData.Count) BillList.Add(DataAssembly.AssemblyBillEx<T, U>(BillData));
                RowCount++;
            }

            return BillList;
        }

        /// <summary>
        /// 组装单据数据用于保存/修改操作（以后不修改，如需修改，请重新复制一份）。
        /// </summary>
        /// <typeparam name="T">单据类类型。</typeparam>
        /// <typeparam name="U">单据类明细类类型。</typeparam>
        /// <param name="BillData">组装的excel数据集合。</param>
        /// <returns></returns>
        public static T AssemblyBillEx<T, U>(HashObjectList BillData)
            where T : new()
            where U : new()
        {
            //定义属性类型
            Type type = typeof(T);

            //定义返回值
            T Bill = new T();

            //明细集合
            List<U> DetailList1 = new List<U>();
            // As in AssemblyBill, this list exists only when the first row has InorOut.
            List<U> DetailList2 = null;

            //检查Excel中是否存在出入库列
            if (BillData[0].ContainsKey("InorOut")) DetailList2 = new List<U>();

            //当前明细类赋值为null
            FieldInfo fie1 = null;
            FieldInfo fie2 = null;

            //单据类属性
            var Fields = type.GetFields();

            //单据明细类属性
            var DetailFields = typeof(U).GetFields();

            //数据行计数
            int DataCount = 0;

            //遍历BillData
            foreach (HashObject RowData in BillData)
            {

                //首行中，对应的值赋给Bill
                if (DataCount == 0)
                {
                    // The header is filled from the first row's non-empty cells, as in
                    // AssemblyBill.
                    foreach (var fie in Fields)
                    {
                        //若枚举到相应的属性，且属性存在于数据源中，则赋值
                        if (fie != null && fie.Name != "Details1" && fie.Name != "Details2" && RowData.ContainsKey(fie.Name) && RowData[fie.Name].ToString() != "") fie.SetValue(Bill, Convert.ChangeType(RowData[fie.Name], fie.FieldType));
                        //记录明细集合字段
                        else if (fie.Name == "Details1") fie1 = fie;
                        else if (fie.Name == "Details2") fie2 = fie;

                    }
                }
                // Routing differs from AssemblyBill. 出库 rows go to Details2 and 入库 rows go to
                // Details1. A row with any other InorOut value joins neither list, so the detail
                // counts can be smaller than the bill's row count.
                var Detail = DataAssembly.AssemblyDetail<U>(RowData, DataCount);

                //加入出库列表，入库列表或者一般列表
                if (DetailList2 != null && RowData["InorOut"].ToString() == "出库") DetailList2.Add(Detail);
                else if (DetailList1 != null && RowData["InorOut"].ToString() == "入库") DetailList1.Add(Detail);

                DataCount++;
            }

            //明细集合赋值
            if (DetailList2 != null) fie2.SetValue(Bill, DetailList2);
            // Details1 is always assigned, and stays empty when the bill has no 入库 rows.
            fie1.SetValue(Bill, DetailList1);

            return Bill;
        }
    }
}
