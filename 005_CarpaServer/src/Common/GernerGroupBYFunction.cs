/*
 * Regroups the rows of a DataTable by a group-id column and returns a table with the same schema.
 * Groups follow the order in which their ids first appear. Each group becomes a header row with
 * the group name, its rows, a subtotal row and an empty row. ProcessDataTable stores its arguments
 * in thread-static fields, collects the distinct groups, then calls SelectGroupData for each group
 * and copies the blocks into the result. Failures inside each stage are swallowed, so a bad column
 * name yields a shorter result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CarpaServer.Common
{
    public class GernerGroupBYFunction
    {
        /// <summary>
        /// Each thread has its own copy, so calls on different threads do not mix their settings.
        /// SelectGroupData reads _GroupColumnName, so it works only after ProcessDataTable has set
        /// it on the same thread.
        /// </summary>
        [ThreadStatic] static string _GroupTypeId;
        [ThreadStatic] static string _GroupName;
        [ThreadStatic] static string _CountFields;
        [ThreadStatic] static string _GroupColumnName;
        [ThreadStatic] static DataTable _MyDataTable;

        public GernerGroupBYFunction()
        { 
        }

        public static DataTable ProcessDataTable(string GroupTypeId, string GroupName, string CountFields, string GroupColumnName, DataTable MyDataTable)
        {
            _GroupTypeId = GroupTypeId;
            _GroupName = GroupName;
            _CountFields = CountFields;
            _MyDataTable = MyDataTable;
            _GroupColumnName = GroupColumnName;
            IList<string> aarrystring = _CountFields.Split(',');
            DataTable dtGroupData = new DataTable();
            dtGroupData.Columns.Add("ID", typeof(string));
            dtGroupData.Columns.Add("Name", typeof(string));
            // Clone copies only the columns, so the result starts empty with the source schema.
            DataTable dtRefurnVaule = _MyDataTable.Clone();

            DataRow dr;
            try
            {                
                foreach (DataRow row in _MyDataTable.Rows)
                {
                    dr = row;
                    // CheckRowIsHas scans every collected group, so each id is added once, in
                    // first-seen order.
                    if (!CheckRowIsHas(dr, dtGroupData, _GroupTypeId))
                    {
                        DataRow drGroup = dtGroupData.NewRow();
                        drGroup["ID"] = dr[_GroupTypeId];
                        drGroup["Name"] = dr[_GroupName];
                        dtGroupData.Rows.Add(drGroup);
                        dtGroupData.AcceptChanges();
                    }
                }    
            }
            catch { }
            try
            {
                foreach (DataRow row in dtGroupData.Rows)
                {
                    dr = row;
                    // Gets the whole block for one group (header, rows, subtotal, blank row) and
                    // copies it into the result column by column.
                    DataTable dtTemp = SelectGroupData(_GroupTypeId, dr["ID"].ToString(), _GroupName, dr["Name"].ToString(), _MyDataTable, aarrystring).Copy();

                    foreach (DataRow row2 in dtTemp.Rows)
                    {
                        DataRow drtemp = dtRefurnVaule.NewRow();
                        foreach (DataColumn dc in row2.Table.Columns)
                        {
                            drtemp[dc.ColumnName] = row2[dc.ColumnName];
                        }
                        dtRefurnVaule.Rows.Add(drtemp);
                        dtRefurnVaule.AcceptChanges();
                    }
                }
            }
            catch { }

            return dtRefurnVaule;
        }

        private static bool CheckRowIsHas(DataRow dr,DataTable dtmain,string groupId)
        {
            bool iscz = false;
            foreach (DataRow row in dtmain.Rows)
            {
                // Ids are compared as trimmed strings, so "A " and "A" count as the same group.
                if (row["ID"].ToString().Trim() == dr[groupId].ToString().Trim())
                { 
                    iscz = true;
                }
            }
            return iscz;
        }
    
        private static DataTable SelectGroupData(string GroupId, string GroupIdInfo, string GroupName, string GroupNameInfo, DataTable dtsouce, IList<string> aarrystring)
        {
            DataTable dtValue = dtsouce.Clone();
            DataRow dr1 = dtValue.NewRow();
            // The header row carries only the group name in the display column; its other columns
            // stay DBNull.
            dr1[_GroupColumnName] = GroupNameInfo;
            dtValue.Rows.Add(dr1);
            dtValue.AcceptChanges();

            DataRow dr;
            try
            {
                // Rows are picked with a DataTable.Select filter of the form GroupId='value'.
                foreach (DataRow row in dtsouce.Select(GroupId + "='" + GroupIdInfo + "'"))
                {
                    dr = row;
                    DataRow drTemp = dtValue.NewRow();
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        drTemp[dc.ColumnName] = dr[dc.ColumnName];
                    }
                    dtValue.Rows.Add(drTemp);
                    dtValue.AcceptChanges();
                }
            }
            catch { }

            DataRow drSum = dtValue.NewRow();
            drSum[_GroupColumnName] = "小计：";
            try
            {
                if (aarrystring != null)
                {
                    foreach (string str in aarrystring)
                    {
                        if (str != null && str != "")
                        {
                            double temvalue = 0;
                            // The sum runs over every row added so far, including the header.
                            // DBNull in the header gives an empty string and is skipped. For
                            // example, group A with qty 2 and 3 gives the subtotal "5".
                            foreach (DataRow row in dtValue.Rows)
                            {
                                dr = row;
                                if (dr[str] != null && dr[str].ToString() != "")
                                {
                                    temvalue = temvalue + Convert.ToDouble(dr[str]);
                                }

                            }
                            drSum[str] = temvalue.ToString();
                        }

                    }
                }
                // The subtotal row is added only if all listed count fields sum without error. A
                // missing column or non-numeric value skips it.
                dtValue.Rows.Add(drSum);
                dtValue.AcceptChanges();

            }
            catch { }

            // An empty row closes each group block.
            DataRow drNull = dtValue.NewRow();
            dtValue.Rows.Add(drNull);
            dtValue.AcceptChanges();

            return dtValue;

 
        }
    }
}
