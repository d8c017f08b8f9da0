/*
 * Exports rows returned by a stored procedure as an Excel 2003 workbook and streams it back in the
 * HTTP response. Initialize reads a JSON payload from the request, runs the procedure for the
 * chosen product id and the current operator, and hands the rows to AsposeExport. AsposeExport
 * writes a bold header row of column names taken from the first record, then one row per record.
 * It uses CreateRow to fill each cell range and InitCell to set the font.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Base
{
    public class Export : FileContent
    {
        private const string fileExt = ".xls";

        private enum RowKind
        {
            Title,
            MasterFields,
            ColumnName,
            Details
        }

        /// <summary>
        /// The request must carry a non-empty "data" parameter holding a JSON object. Only its
        /// ptypeid value is read; the operator id comes from the logged-in user.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string data = Request.Params["data"];
            if (string.IsNullOrEmpty(data))
            {
                throw new InvalidOperationException("可能是网络问题导致没有取到数据，请重试！");
            }
            IHashObject info = (IHashObject)JavaScriptSerializer.CreateInstance().DeserializeObject(data);

            IHashObject lhParams = new HashObject();
            lhParams["PtypeId"] = info.GetValue<string>("ptypeid");
            lhParams["OperatorId"] = AppUtils.UserInfo.UserID;
            IHashObjectList items;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                items = dbHelper.ProcedureSelect("ExportBarcodeToExcel", lhParams);
            }
            // Columns typeid, ptypeid, ptypeid2 and ptypeid3 are left out of the sheet, and the
            // title becomes the worksheet name.
            AsposeExport(items, "条码导出", "typeid,ptypeid,ptypeid2,ptypeid3", "C:\\");
        }
        /// <summary>
        /// Returns only the generated file name; the workbook itself goes to the response output
        /// stream. A null data list yields a sheet with no rows. The exclusion string is a
        /// comma-separated list, compared without regard to case.
        /// </summary>
        public string AsposeExport(IHashObjectList data, string title, string exclule, string path)
        {
            Aspose.Excel.License lic = new Aspose.Excel.License();
            lic.SetLicense("Aspose.Excel.lic");

            Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
            Aspose.Excel.Worksheet sheet = excel.Worksheets[0];
            sheet.Name = GetSheetName(title);
            sheet.Cells.StandardWidth = 10;
            if (!string.IsNullOrEmpty(exclule))
                exclule = exclule.ToLower();
            if (data != null)
            {
                Aspose.Excel.Range row;
                Aspose.Excel.Cell cell;
                int index = 0;
                IList<string> keys = new List<string>();
                // The first record yields two sheet rows: the bold header at row 0 and its own
                // values at row 1. Every later record adds one row, so record n (counting from 0)
                // lands at row n + 1.
                foreach (IHashObject first in data)
                {
                    if (index == 0)
                    {

                        foreach (string key in first.Keys)
                        {
                            // Exclusion is a substring test against the whole lowered list. A key
                            // such as "id" or "type" is therefore dropped too, because it occurs
                            // inside "typeid".
                            if (exclule.Contains(key.ToLower()))
                                continue;
                            keys.Add(key);
                        }
                        // The range width uses the record's full key count, excluded keys
                        // included. With 10 keys of which 4 are excluded, the range spans 10
                        // columns but only 6 cells receive values.
                        row = CreateRow(sheet, index, first.Count, keys, true);
                        cell = row[0, 0];
                        InitCell(cell, 10, true);
                        index++;
                        IList<string> listValue = new List<string>();
                        for (int i = 0; i < keys.Count; i++)
                        {
                            if (exclule.Contains(keys[i].ToLower()))
                                continue;
                            // Missing values become empty strings, so every kept column gets a
                            // cell and positions stay aligned with the header.
                            listValue.Add(first.GetValue<string>(keys[i], ""));
                        }
                        row = CreateRow(sheet, index, first.Count, listValue, false);
                        cell = row[0, 0];
                        // Re-applying the bold font to the first cell makes column A bold on every
                        // row, data rows included.
                        InitCell(cell, 10, true);
                        index++;
                    }
                    else
                    {
                        IList<string> listValue = new List<string>();
                        for (int i = 0; i < keys.Count; i++)
                        {
                            if (exclule.Contains(keys[i].ToLower()))
                                continue;
                            listValue.Add(first.GetValue<string>(keys[i], ""));
                        }
                        row = CreateRow(sheet, index, first.Count, listValue, false);
                        cell = row[0, 0];
                        InitCell(cell, 10, true);
                        index++;
                    }
                }
            }
            HttpResponse response = Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            // The download name is the current local time in the pattern
            // year_month_day-hour_minute_second plus .xls. The header carries the application base
            // directory joined with that name, while only the bare name is returned.
            string file = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + fileExt;
            string filename = AppDomain.CurrentDomain.BaseDirectory + file;
            response.AppendHeader("content-disposition",
                "attachment; filename=" + filename);
            excel.Save(response.OutputStream, Aspose.Excel.FileFormatType.Excel2003);
            End();
            return file;
        }
        private static string GetSheetName(string title)
        {
            // Square brackets are swapped for full-width brackets, and an empty title falls back
            // to a fixed default name.
            return string.IsNullOrEmpty(title) ? "导出数据" : title.Replace('[', '【').Replace(']', '】');
        }
        private static Aspose.Excel.Range CreateRow(Aspose.Excel.Worksheet sheet,
            int rowIndex, int columnCount, IList<string> values, bool isBold)
        {
            // Ranges are capped at 256 columns, the column limit of the Excel 2003 format.
            Aspose.Excel.Range row = sheet.Cells.CreateRange(
                rowIndex, 0, 1, Math.Min(columnCount, 256));
            // A single value makes the whole range one merged cell, so a one-column export shows
            // that value across the full range width.
            if (values.Count == 1)
            {
                row.Merge();
            }
            // Values beyond the 256th are not written.
            for (int i = 0; i < Math.Min(values.Count, 256); i++)
            {
                Aspose.Excel.Cell cell = row[0, i];
                InitCell(cell, 10, isBold);

                object value = values[i];
                if (value != null)
                {
                    // Dispatch uses the exact runtime type. Booleans become check or cross marks,
                    // decimals are converted to double and sbyte widens to int. DBNull leaves the
                    // cell empty, and any other type throws.
                    Type t = value.GetType();

                    if (t == typeof(string))
                    {
                        cell.PutValue((string)value);
                    }
                    else if (t == typeof(int))
                    {
                        cell.PutValue((int)value);
                    }
                    else if (t == typeof(bool))
                    {
                        cell.PutValue((bool)value ? "√" : "×");
                    }
                    else if (t == typeof(decimal))
                    {
                        cell.PutValue(decimal.ToDouble((decimal)value));
                    }
                    else if (t == typeof(double))
                    {
                        cell.PutValue((double)value);
                    }
                    else if (t == typeof(DateTime))
                    {
                        cell.PutValue((DateTime)value);
                    }
                    else if (t == typeof(sbyte))
                    {
                        cell.PutValue(Convert.ToInt32(value));
                    }
                    else if (t != typeof(DBNull))
                    {
                        throw new InvalidOperationException(
                            string.Format("不支持的数据类型 {0}: {1}", t.Name, value));
                    }
                }
            }
            return row;
        }

        private static void InitCell(Aspose.Excel.Cell cell, short fontSize, bool isBold)
        {
            // Every styled cell uses the SimSun font at the given point size.
            cell.Style.Font.Name = "宋体";
            cell.Style.Font.Size = fontSize;
            cell.Style.Font.IsBold = isBold;
        }
    }
}
