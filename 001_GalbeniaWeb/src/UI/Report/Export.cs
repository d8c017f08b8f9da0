/*
 * Builds an Excel 2003 workbook from a JSON report description posted in the request's data
 * parameter and sends it back as a downloadable .xls attachment. Initialize deserializes the
 * payload and picks one of two parallel writers, Aspose or NPOI, by Settings.WebExportMode. Both
 * writers lay out the same sections in order: an optional merged title row, name/value rows for
 * master fields, a header of detail column captions, then detail rows from the inline detailData
 * item list and from a pager data source named by detailPagerId. Column captions, data-field names
 * and formatters are kept as index-aligned lists, which ExpandColumn may rewrite before the header
 * is written. The NPOI writer shares a static, lock-guarded style cache keyed by RowKind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Aspose.Excel;
using System.IO;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Galbenia.Web.UI.Report
{
    /// <summary>
    /// 导出 Excel
    /// </summary>
    public class Export : FileContent
    {
        /// <summary>
        /// Extension appended to the timestamped download name; it matches the Excel 2003 binary
        /// format that both writers produce.
        /// </summary>
        private const string fileExt = ".xls";

        /// <summary>
        /// Data-field name treated as a synthetic row-number column: when an item has no value
        /// under this name, the detail writers fill in the 1-based item index.
        /// </summary>
        private const string cRowNo = "行号";


        #region IHashObject 项操作

        /// <summary>
        /// Returns null for a missing key, so every typed getter below treats an absent key and a
        /// stored null alike.
        /// </summary>
        static Object GetValue(IDictionary<string, Object> dict, string key)
        {
            return dict.ContainsKey(key) ? dict[key] : null;
        }

        /// <summary>
        /// Falls back to defaultValue only when the key is missing or holds null; an empty string
        /// is returned as is.
        /// </summary>
        static String GetString(IDictionary<string, Object> dict, String key, String defaultValue)
        {
            var s = GetString(dict, key);
            return s ?? defaultValue;
        }

        static String GetString(IDictionary<string, Object> dict, String key)
        {
            var v = GetValue(dict, key);
            return v != null ? v.ToString() : null;
        }

        /// <summary>
        /// Missing keys read as false; a present value must be a boxed Boolean or the unboxing cast
        /// throws InvalidCastException.
        /// </summary>
        static Boolean GetBool(IDictionary<string, Object> dict, String key)
        {
            var v = GetValue(dict, key);
            return v != null ? (Boolean)v : false;
        }

        /// <summary>
        /// Missing keys read as -1, which the upperCaseKind test in GetDataFormatter treats as off;
        /// a present value must be a boxed Int32, since unboxing a long or decimal throws
        /// InvalidCastException.
        /// </summary>
        static Int32 GetInt(IDictionary<string, Object> dict, String key)
        {
            var v = GetValue(dict, key);
            return v != null ? (Int32)v : -1;
        }

        /// <summary>
        /// Casts directly, so a present value that is not an object array throws
        /// InvalidCastException, while a missing key yields null.
        /// </summary>
        static Object[] GetArray(IDictionary<string, Object> dict, String key)
        {
            return (Object[])GetValue(dict, key);
        }

        static IDictionary<string, Object> GetDict(IDictionary<string, Object> dict, string key)
        {
            return (IDictionary<string, Object>)GetValue(dict, key);
        }

        #endregion


        #region 初始化、导出

        public override void Initialize()
        {
            base.Initialize();

            // The payload is the serialized report description; an empty value is reported as a
            // likely network failure and the user is asked to retry.
            String data = Request.Params["data"];
            if (String.IsNullOrEmpty(data))
                throw new InvalidOperationException("可能是网络问题导致没有取到数据，请重试！");

            var serializer = JavaScriptSerializer.CreateInstance();
            IHashObject hashObject = (IHashObject)serializer.DeserializeObject(data);
            var title = GetString(hashObject, "reportName");
            if (Settings.WebExportMode == WebExportMode.NPOI)
                NPOIExport(hashObject, title);

            else
                AsposeExport(hashObject, title);
        }

        /// <summary>
        /// Aspose writer. The sections run in a fixed order because each one advances rowIndex and
        /// the next writes below it; the header row is written only after any column expansion, so
        /// it shows the expanded captions.
        /// </summary>
        private void AsposeExport(IHashObject data, string title)
        {
            License license = new License();
            license.SetLicense("Aspose.Excel.lic");
            var excel = new Aspose.Excel.Excel();
            Worksheet sheet = excel.Worksheets[0];
            sheet.Name = GetSheetName(title);
            sheet.Cells.StandardWidth = 10;

            Int32 columnCount = 0;
            var detailFields = GetArray(data, "detailFields");
            columnCount = detailFields != null ? detailFields.Length : 0;

            int rowIndex = 0;

            // 标题
            if (!String.IsNullOrEmpty(title))
            {
                // The title merges across at most 16 columns: for example, 20 detail columns give
                // 16 cells, 5 give 5, and no detail fields give 10.
                Int32 cellCount = columnCount > 0 ? Math.Min(16, columnCount) : 10;
                sheet.Cells.SetRowHeight(rowIndex, 25);
                Range row = CreateRow(sheet, rowIndex, cellCount, new string[] { title }, true, null);
                Cell cell = row[0, 0];
                // CreateRow has just set the default 10 pt, so the title cell is raised to 16 pt
                // bold here.
                InitCell(cell, 16, true);
                cell.Style.HorizontalAlignment = TextAlignmentType.Center;
                cell.Style.VerticalAlignment = TextAlignmentType.Center;
                rowIndex++;
            }

            // 主表字段
            var masterFields = GetArray(data, "masterFields");
            if (masterFields != null)
            {
                foreach (IDictionary<string, Object> field in masterFields)
                {
                    // Each master field becomes a two-cell row of name and value; CreateRow makes
                    // both cells plain, and only the name cell is then made bold.
                    Range row = CreateRow(sheet, rowIndex, 2, new string[] { GetString(field, "name"), GetString(field, "value") }, false, null);
                    Cell cell = row[0, 0];
                    InitCell(cell, 10, true);
                    rowIndex++;
                }
                // The extra increment leaves one blank row between the master fields and the
                // detail table.
                rowIndex++;
            }

            var detailPagerId = GetString(data, "detailPagerId");
            Object detailPagerData = null;
            List<String> columnNames = null;
            List<String> dataFields = null;
            List<IDataFormatter> dataFormatters = null;
            if (detailFields != null)
            {
                // The three lists stay index-aligned: entry i holds the caption, data field and
                // formatter (possibly null) of column i.
                columnNames = new List<String>(columnCount);
                dataFields = new List<String>(columnCount);
                dataFormatters = new List<IDataFormatter>(columnCount);
                foreach (IHashObject field in detailFields)
                {
                    columnNames.Add(GetString(field, "name"));
                    dataFields.Add(GetString(field, "dataField"));
                    IDataFormatter formatter = GetDataFormatter(field);
                    dataFormatters.Add(formatter);
                }

                if (detailPagerId != null)
                {
                    IPagerDataSource ds = GetPagerDataSource(detailPagerId);

                    // In full-data mode the cache is dropped before reading, so the export sees
                    // freshly loaded data; it is dropped again after reading in every case.
                    bool fullDataMode = GetBool(data, "fullDataMode");
                    if (fullDataMode)
                    {
                        ds.InvalidateCache();
                    }
                    ds.IsReporting = true;

                    // Sources that implement the show-all interface are asked for a count of -1.
                    // Other sources are counted first and then read from 0 for that many items. A
                    // negative count leaves detailPagerData null, so no pager rows are written.
                    if (ds is IPagerDataSourceSupportsShowAll)
                    {
                        detailPagerData = ds.GetItemList(0, -1);
                    }
                    else
                    {
                        Int32 count = ds.GetItemCount();
                        if (count >= 0)
                            detailPagerData = ds.GetItemList(0, count);
                    }

                    // Expansion is tried only in full-data mode with data in hand, and only when
                    // the source reports a named expansion with at least one caption, which keeps
                    // ExpandColumn from dividing by a caption count of zero.
                    if (fullDataMode && detailPagerData != null)
                    {
                        if (ds is IPagerDataColumnExpand)
                        {
                            var expandInfo = new ColumnExpandInfo();
                            ((IPagerDataColumnExpand)ds).ExpandColumn(expandInfo);
                            if (!String.IsNullOrEmpty(expandInfo.Name) && expandInfo.Captions.Count > 0)
                            {
                                ExpandColumn(expandInfo, data, detailFields, columnNames, dataFields, dataFormatters);
                                // From here on, the header and detail rows use the expanded column
                                // count instead of the original detailFields length.
                                columnCount = dataFields.Count;
                            }
                        }
                    }

                    ds.InvalidateCache();
                }

                // Bold header row with one cell per caption; CreateRow caps it at 256 columns.
                CreateRow(sheet, rowIndex, columnCount, columnNames, true, null);
                rowIndex++;
            }

            // Inline rows sent with the request are written first, then rows read from the pager
            // source; both continue from the same rowIndex.
            var detailData = GetDict(data, "detailData");
            if (detailData != null)
            {
                var itemList = GetArray(detailData, "itemList");
                // AddDetailData reads dataFields.Count, so an itemList is expected to arrive
                // together with detailFields.
                if (itemList != null)
                    AddDetailData(sheet, ref rowIndex, itemList, dataFields, dataFormatters);
            }

            if (detailPagerData != null)
                AddDetailPagerData(sheet, ref rowIndex, detailPagerData, dataFields, dataFormatters);

            HttpResponse response = Response;
            // Clearing discards anything already buffered so only the workbook bytes are sent; the
            // attachment name is the current local time, formatted with underscores and a hyphen,
            // followed by .xls.
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            var fileSave = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + fileExt;
            response.AppendHeader("content-disposition", "attachment; filename=" + fileSave);
            // The workbook is saved in the Excel 2003 binary format to match the .xls name and the
            // content type.
            excel.Save(response.OutputStream, FileFormatType.Excel2003);
            this.End();
        }

        /// <summary>
        /// Keys the NPOI style cache: all cells of one kind in a workbook share one cell style,
        /// which is created on first use.
        /// </summary>
        enum RowKind
        {
            Title = 0,

            MasterFields = 1,
            ColumnName = 2,
            Details = 3,
        }

        /// <summary>
        /// Shared by all requests and holding a Dictionary&lt;RowKind, ICellStyle&gt;, it is
        /// created lazily and used as the lock object, so NPOI exports run one at a time and the
        /// cached styles belong to the workbook being built.
        /// </summary>
        static Object dictionary;
        /// <summary>
        /// NPOI writer. It follows the same layout and data steps as AsposeExport, but draws cell
        /// styles from the shared cache instead of setting fonts on each cell.
        /// </summary>
        private void NPOIExport(IHashObject data, string title)
        {
            if (dictionary == null)
                dictionary = new Dictionary<RowKind, ICellStyle>();

            lock (dictionary)
            {
                ((Dictionary<RowKind, ICellStyle>)dictionary).Clear();
                HSSFWorkbook book = new HSSFWorkbook();
                DocumentSummaryInformation summary = PropertySetFactory.CreateDocumentSummaryInformation();
                summary.Company = "示例单位";
                book.DocumentSummaryInformation = summary;
                ISheet sheet = book.CreateSheet(GetSheetName(title));
                sheet.DefaultColumnWidth = 10;

                IPrintSetup printSetUp = sheet.PrintSetup;
                // For printing, A4 paper is used with no fit-to-page scaling.
                printSetUp.PaperSize = (short)PaperSize.A4;
                sheet.FitToPage = false;

                Int32 columnCount = 0;
                var detailFields = GetArray(data, "detailFields");
                columnCount = detailFields != null ? detailFields.Length : 0;

                int rowIndex = 0;

                // 标题
                if (!String.IsNullOrEmpty(title))
                {
                    // Same 16-column cap with a default of 10 as in the Aspose title.
                    Int32 cellCount = columnCount > 0 ? Math.Min(16, columnCount) : 10;
                    // The title style is first cached here by CreateRow with size 10 and bold, so
                    // the NPOI title keeps that font.
                    ICell cell = CreateRow(sheet, rowIndex, cellCount, new string[] { title }, true, null, RowKind.Title);
                    // NPOI row height is in twentieths of a point, so 500 gives 25 points, the
                    // height the Aspose writer uses.
                    sheet.GetRow(rowIndex).Height = 500;
                    // These alignments change the cached Title style; only the title row uses that
                    // kind, so no other cell is affected.
                    cell.CellStyle.VerticalAlignment = VerticalAlignment.Center;
                    cell.CellStyle.Alignment = HorizontalAlignment.Center;
                    rowIndex++;
                }

                // 主表字段
                var masterFields = GetArray(data, "masterFields");
                if (masterFields != null)
                {
                    foreach (IDictionary<string, Object> field in masterFields)
                    {
                        ICell cell = CreateRow(sheet, rowIndex, 2, new string[] { GetString(field, "name"), GetString(field, "value") }, false, null, RowKind.MasterFields);
                        // CreateRow just above already cached the MasterFields style as non-bold,
                        // so this call reuses that style and leaves the name cell as it is.
                        InitCell(cell, 10, true, RowKind.MasterFields);
                        rowIndex++;
                    }
                    rowIndex++;
                }

                var detailPagerId = GetString(data, "detailPagerId");
                Object detailPagerData = null;
                List<String> columnNames = null;
                List<String> dataFields = null;
                List<IDataFormatter> dataFormatters = null;
                if (detailFields != null)
                {
                    columnNames = new List<String>(columnCount);
                    dataFields = new List<String>(columnCount);
                    dataFormatters = new List<IDataFormatter>(columnCount);
                    foreach (IHashObject field in detailFields)
                    {
                        columnNames.Add(GetString(field, "name"));
                        dataFields.Add(GetString(field, "dataField"));
                        IDataFormatter formatter = GetDataFormatter(field);
                        dataFormatters.Add(formatter);
                    }

                    if (detailPagerId != null)
                    {
                        IPagerDataSource ds = GetPagerDataSource(detailPagerId);

                        bool fullDataMode = GetBool(data, "fullDataMode");
                        if (fullDataMode)
                        {
                            ds.InvalidateCache();
                        }
                        ds.IsReporting = true;

                        if (ds is IPagerDataSourceSupportsShowAll)
                        {
                            detailPagerData = ds.GetItemList(0, -1);
                        }
                        else
                        {
                            Int32 count = ds.GetItemCount();
                            if (count >= 0)
                                detailPagerData = ds.GetItemList(0, count);
                        }

                        if (fullDataMode && detailPagerData != null)
                        {
                            if (ds is IPagerDataColumnExpand)
                            {
                                var expandInfo = new ColumnExpandInfo();
                                ((IPagerDataColumnExpand)ds).ExpandColumn(expandInfo);
                                if (!String.IsNullOrEmpty(expandInfo.Name) && expandInfo.Captions.Count > 0)
                                {
                                    ExpandColumn(expandInfo, data, detailFields, columnNames, dataFields, dataFormatters);
                                    columnCount = dataFields.Count;
                                }
                            }
                        }

                        ds.InvalidateCache();
                    }

                    // The header row uses the ColumnName style, which is created bold on first
                    // use.
                    CreateRow(sheet, rowIndex, columnCount, columnNames, true, null, RowKind.ColumnName);
                    rowIndex++;
                }

                var detailData = GetDict(data, "detailData");
                if (detailData != null)
                {
                    var itemList = GetArray(detailData, "itemList");
                    if (itemList != null)
                        AddDetailData(sheet, ref rowIndex, itemList, dataFields, dataFormatters);
                }

                if (detailPagerData != null)
                    AddDetailPagerData(sheet, ref rowIndex, detailPagerData, dataFields, dataFormatters);

                HttpResponse response = Response;
                response.Clear();
                response.ContentType = "application/vnd.ms-excel";
                var fileSave = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + fileExt;
                response.AppendHeader("content-disposition", "attachment; filename=" + fileSave);
                // The workbook is written to a memory buffer and then sent to the response as one
                // byte array.
                MemoryStream file = new MemoryStream();
                book.Write(file);
                Response.BinaryWrite(file.ToArray());
                // If building the workbook throws, the Clear below never runs; the cache is also
                // cleared when each export starts, so styles of another workbook are never reused.
                this.End();

                ((Dictionary<RowKind, ICellStyle>)dictionary).Clear();
            }
        }

        /// <summary>
        /// Chooses how a column's values are formatted. A non-empty replaceText overrides any
        /// columnType; otherwise Number, Percent, Date, DateTime and DropDown each map to a
        /// formatter. Any other or missing type yields null, and values of that column are then
        /// written unformatted.
        /// </summary>
        static IDataFormatter GetDataFormatter(IHashObject field)
        {
            IDataFormatter formatter = null;
            String replaceText = GetString(field, "replaceText");
            if (String.IsNullOrEmpty(replaceText))
            {
                String customType = GetString(field, "columnType");
                switch (customType)
                {
                    case "Number":
                        var decimalDigits = GetDecimalDigits(field);
                        var decimalScale = GetDecimalScale(field);
                        var upperKind = GetInt(field, "upperCaseKind");
                        // A positive upperCaseKind selects the upper-case number formatter, which
                        // takes decimalDigits when it is positive and decimalScale otherwise; for
                        // example, a missing digits value (-1) with scale 2 passes 2.
                        if (upperKind > 0)
                            formatter = new NumberUpperCaseFormatter(decimalDigits > 0 ? decimalDigits : decimalScale, (NumberUpperCaseKind)upperKind);
                        else
                            formatter = new NumberFormatter(decimalDigits, decimalScale, GetDisplayThousandSeperator(field), false);
                        break;

                    case "Percent":
                        // Percent uses the same number formatter as Number, with its last flag set
                        // to true.
                        formatter = new NumberFormatter(GetDecimalDigits(field), GetDecimalScale(field), GetDisplayThousandSeperator(field), true);
                        break;

                    case "Date":
                        formatter = new DateTimeFormatter(true);
                        break;

                    case "DateTime":
                        formatter = new DateTimeFormatter(false);
                        break;

                    case "DropDown":
                        // An itemData value that is missing or not an IHashObject reaches the
                        // formatter as null.
                        formatter = new DropDownFormatter(GetValue(field, "itemData") as IHashObject);
                        break;
                }
            }
            else
            {
                formatter = new ReplaceTextFormatter(replaceText);
            }

            return formatter;
        }

        /// <summary>
        /// Replaces the detail columns whose groupName equals info.Name with the columns listed in
        /// info.DataFields, editing captions, dataFields and dataFormatters in place so that they
        /// stay aligned. The matching fields are found in detailFields and treated as one
        /// contiguous block that starts at the first match.
        /// </summary>
        private void ExpandColumn(ColumnExpandInfo info, IHashObject data, Object[] detailFields, IList<String> captions, IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            #region 查找需要扩展的列在原始列表中的位置

            Int32 repeatCount = 0;                     // 需要扩展的列在原始列表中重复的次数
            Int32 repeatBegin = -1;                    // 需要扩展的列在原始列表中第一次出现的位置
            Int32 index = 0;

            foreach (IDictionary<string, Object> field in detailFields)
            {
                var groupName = GetString(field, "groupName");
                if (groupName == info.Name)
                {
                    if (repeatBegin < 0)
                        repeatBegin = index;
                    repeatCount++;
                }
                index++;
            }

            // With no matching groupName the expansion has no place to go, so the export aborts.
            if (repeatBegin < 0)
                throw new InvalidOperationException("找不到展开列 " + info.Name);

            #endregion

            Int32 newDataCount = info.DataFields.Count;
            // Expanded columns per caption: 6 data fields over 3 captions give 2, so each caption
            // becomes a group of two columns; because of integer division, 7 over 3 also gives 2.
            Int32 groupCaptionCount = newDataCount / info.Captions.Count;
            // With one column per caption, each caption maps straight to one data field, and every
            // new column reuses the formatter of the first replaced column.
            if (groupCaptionCount == 1)
            {
                var formatter = dataFormatters[repeatBegin];
                // Removal runs from the last index down so that the earlier indices stay valid as
                // the block shrinks.
                for (Int32 i = repeatCount - 1; i >= 0; i--)
                {
                    index = repeatBegin + i;
                    dataFields.RemoveAt(index);
                    captions.RemoveAt(index);
                    dataFormatters.RemoveAt(index);
                }
                // Inserting at repeatBegin + i puts the new columns, in order, where the removed
                // block was; for example, a one-column block at index 2 replaced by 3 fields ends
                // up at indices 2, 3 and 4.
                for (Int32 i = 0; i < newDataCount; i++)
                {
                    index = repeatBegin + i;
                    dataFields.Insert(index, info.DataFields[i]);
                    captions.Insert(index, info.Captions[i]);
                    dataFormatters.Insert(index, formatter);
                }
            }
            else
            {
                // In the grouped case the request must carry columnExpands[info.Name], an array
                // with one entry per column of a group, each entry giving the sub-caption and
                // formatter settings for that position.
                var columnExpands = data.GetValue<IHashObject>("columnExpands");
                object[] groupData = null;
                if (columnExpands != null)
                {
                    groupData = columnExpands.GetValue<object[]>(info.Name);
                }
                if (groupData == null)
                {
                    throw new InvalidOperationException(String.Format("找不到展开信息 {0}", info.Name));
                }
                if (groupData.Length != groupCaptionCount)
                {
                    throw new InvalidOperationException(String.Format("展开信息 {0} 元素个数不对 {1}，应该是 {2}", info.Name, groupData.Length, groupCaptionCount));
                }
                IList<IDataFormatter> groupDataFormatters = new List<IDataFormatter>(groupCaptionCount);
                IList<String> groupCaptions = new List<String>(groupCaptionCount);
                foreach (IHashObject obj in groupData)
                {
                    groupDataFormatters.Add(GetDataFormatter(obj));
                    groupCaptions.Add(obj.GetValue<String>("caption"));
                }

                for (Int32 i = repeatCount - 1; i >= 0; i--)
                {
                    index = repeatBegin + i;
                    dataFields.RemoveAt(index);
                    captions.RemoveAt(index);
                    dataFormatters.RemoveAt(index);
                }
                for (Int32 i = 0; i < newDataCount; i++)
                {
                    index = repeatBegin + i;
                    dataFields.Insert(index, info.DataFields[i]);
                    // Column i belongs to caption i / groupCaptionCount and takes sub-column i %
                    // groupCaptionCount; with 2 columns per group, i = 3 gets Captions[1] followed
                    // by the second sub-caption, and the second sub-column's formatter.
                    Int32 groupCaptionIndex = i % groupCaptionCount;
                    var caption = info.Captions[i / groupCaptionCount] + groupCaptions[groupCaptionIndex];
                    captions.Insert(index, caption);
                    dataFormatters.Insert(index, groupDataFormatters[groupCaptionIndex]);
                }
            }
        }

        static Int32 GetDecimalDigits(IDictionary<string, Object> field)
        {
            return GetInt(field, "decimalDigits");
        }

        static Int32 GetDecimalScale(IDictionary<string, Object>field)
        {
            return GetInt(field, "decimalScale");
        }

        static Boolean GetDisplayThousandSeperator(IDictionary<string, Object> field)
        {
            return GetBool(field, "displayThousandSeperator");
        }

        /// <summary>
        /// Excel does not allow square brackets in sheet names, so they are swapped for full-width
        /// brackets; for example, A[1] becomes A【1】. An empty title gives a fixed default name.
        /// </summary>
        static String GetSheetName(string title)
        {
            return String.IsNullOrEmpty(title) ? "导出数据" : title.Replace('[', '【').Replace(']', '】');
        }

        /// <summary>
        /// Row numbers are 1-based: the first item, at index 0, shows 1.
        /// </summary>
        static Object GetRowNo(Int32 itemIndex)
        {
            return itemIndex + 1;
        }

        /// <summary>
        /// Writes inline item dictionaries, one sheet row each, reading values by data-field name;
        /// a missing key leaves the cell empty unless the field is the row-number column. Values go
        /// to CreateRow as they are, and the column formatters are applied there as Excel custom
        /// formats.
        /// </summary>
        private static void AddDetailData(Worksheet sheet, ref int rowIndex, Object[] itemList,
            IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            int columnCount = dataFields.Count;
            int itemIndex = 0;
            foreach (IDictionary<string, Object> row in itemList)
            {
                var rowData = new Object[columnCount];
                for (int i = 0; i < columnCount; i++)
                {
                    string dataField = dataFields[i];
                    if (row.ContainsKey(dataField))
                    {
                        rowData[i] = row[dataField];
                    }
                    else if (dataField == cRowNo)
                    {
                        rowData[i] = GetRowNo(itemIndex);
                    }
                }
                CreateRow(sheet, rowIndex, columnCount, rowData, false, dataFormatters);
                rowIndex++;
                itemIndex++;
            }
        }


        /// <summary>
        /// Builds rows the same way as the Aspose overload, with every cell styled as Details.
        /// </summary>
        private static void AddDetailData(ISheet sheet, ref int rowIndex, Object[] itemList,
            IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            int columnCount = dataFields.Count;
            int itemIndex = 0;
            foreach (IDictionary<string, Object> row in itemList)
            {
                var rowData = new Object[columnCount];
                for (int i = 0; i < columnCount; i++)
                {
                    string dataField = dataFields[i];
                    if (row.ContainsKey(dataField))
                    {
                        rowData[i] = row[dataField];
                    }
                    else if (dataField == cRowNo)
                    {
                        rowData[i] = GetRowNo(itemIndex);
                    }
                }
                CreateRow(sheet, rowIndex, columnCount, rowData, false, dataFormatters, RowKind.Details);
                rowIndex++;
                itemIndex++;
            }
        }

        /// <summary>
        /// Writes rows read from a pager source, which comes in one of two shapes: a script item
        /// list of positional rows with a field-name array, or any enumerable of objects. Any other
        /// shape throws InvalidOperationException. Null items in the enumerable are skipped and do
        /// not advance the row number.
        /// </summary>
        static void AddDetailPagerData(Worksheet sheet, ref Int32 rowIndex, Object itemData, IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            Int32 itemIndex = 0;
            if (itemData is global::Galbenia.Web.Script.DbHelper._ScriptDbItemList)
            {
                var items = (global::Galbenia.Web.Script.DbHelper._ScriptDbItemList)itemData;
                Object[][] rows = items.rows;
                // Script-list values pass through the column formatters in GetRowValue before they
                // reach CreateRow.
                foreach (Object[] rowData in rows)
                {
                    var rowValues = GetRowValues(itemIndex, rowData, items.fields, dataFields, dataFormatters);
                    CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters);
                    rowIndex++;
                    itemIndex++;
                }
            }
            else if (itemData is IEnumerable)
            {
                foreach (Object item in (IEnumerable)itemData)
                {
                    if (item != null)
                    {
                        var rowValues = GetPropValues(itemIndex, item, dataFields);
                        CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters);
                        rowIndex++;
                        itemIndex++;
                    }
                }
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// NPOI counterpart of the pager writer; its rows are styled as Details.
        /// </summary>
        static void AddDetailPagerData(ISheet sheet, ref Int32 rowIndex, Object itemData, IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            Int32 itemIndex = 0;
            if (itemData is global::Galbenia.Web.Script.DbHelper._ScriptDbItemList)
            {
                var items = (global::Galbenia.Web.Script.DbHelper._ScriptDbItemList)itemData;
                Object[][] rows = items.rows;
                foreach (Object[] rowData in rows)
                {
                    var rowValues = GetRowValues(itemIndex, rowData, items.fields, dataFields, dataFormatters);
                    CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters, RowKind.Details);
                    rowIndex++;
                    itemIndex++;
                }
            }
            else if (itemData is IEnumerable)
            {
                foreach (Object item in (IEnumerable)itemData)
                {
                    if (item != null)
                    {
                        var rowValues = GetPropValues(itemIndex, item, dataFields);
                        CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters, RowKind.Details);
                        rowIndex++;
                        itemIndex++;
                    }
                }
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds one output row in dataFields order by looking up each field by name in the
        /// positional row; dataFormatters may be null, in which case values are returned
        /// unformatted.
        /// </summary>
        static Object[] GetRowValues(Int32 itemIndex, Object[] rowData, String[] rowFields,
            IList<String> dataFields, IList<IDataFormatter> dataFormatters)
        {
            int columnCount = dataFields.Count;
            var rowValues = new Object[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                IDataFormatter formatter = dataFormatters != null ? dataFormatters[i] : null;
                rowValues[i] = GetRowValue(itemIndex, rowData, rowFields, dataFields[i], formatter);
            }
            return rowValues;
        }

        /// <summary>
        /// Scans rowFields with a case-insensitive match and returns the value at the same
        /// position, formatted when a formatter is given. For the row-number column the scan stops
        /// at the first field that does not match it and returns the 1-based item index. An empty
        /// rowFields, or no match at all, yields null.
        /// </summary>
        static Object GetRowValue(Int32 itemIndex, Object[] rowData, String[] rowFields, String dataField, IDataFormatter dataFormatter)
        {
            for (int i = 0; i < rowFields.Length; i++)
            {
                if (StringUtils.EqualsIgnoreCase(rowFields[i], dataField))
                {
                    Object value = rowData[i];
                    return dataFormatter != null ? dataFormatter.Format(value) : value;
                }
                else if (dataField == cRowNo)
                {
                    return GetRowNo(itemIndex);
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves each field of an arbitrary item: a dictionary key first, then a property found
        /// by ReflectionUtils.FindProp, and finally the row-number column; anything else stays
        /// null.
        /// </summary>
        static Object[] GetPropValues(Int32 itemIndex, Object item, IList<String> dataFields)
        {
            Int32 columnCount = dataFields.Count;
            var rowValues = new Object[columnCount];
            for (Int32 i = 0; i < columnCount; i++)
            {
                var field = dataFields[i];
                Boolean hasValue = false;
                if (item is IDictionary)
                {
                    var dict = (IDictionary)item;
                    // A key present in a dictionary item wins even when its value is null, and the
                    // property lookup is then skipped.
                    if (dict.Contains(field))
                    {
                        rowValues[i] = dict[field];
                        hasValue = true;
                    }
                }
                if (!hasValue)
                {
                    PropInfo prop = ReflectionUtils.FindProp(item, field);
                    hasValue = prop != null;
                    rowValues[i] = hasValue ? prop.Value : null;
                }
                if (!hasValue)
                {
                    if (field == cRowNo)
                    {
                        rowValues[i] = GetRowNo(itemIndex);
                    }
                }
            }
            return rowValues;
        }

        /// <summary>
        /// NPOI row writer. A single value is merged across min(columnCount, 256) columns, so a
        /// title with columnCount 16 spans columns 0 to 15. At most 256 values are written, the
        /// column limit of the .xls format. The first cell is returned, so values needs at least
        /// one entry.
        /// </summary>
        static ICell CreateRow(ISheet sheet, int rowIndex, int columnCount, IList values,
            bool isBold, IList<IDataFormatter> dataFormatters, RowKind kind)
        {
            var row = sheet.CreateRow(rowIndex);
            if (values.Count == 1)
            {
                var range = new CellRangeAddress(rowIndex, rowIndex, 0, Math.Min(columnCount, 256) - 1);
                sheet.AddMergedRegion(range);
            }

            for (int i = 0; i < Math.Min(values.Count, 256); i++)
            {
                var cell = row.CreateCell(i);
                InitCell(cell, 10, isBold, kind);
                Object value = values[i];
                if (value != null)
                {
                    // Types are matched exactly, so types not listed here, such as long, short or
                    // float, throw InvalidOperationException. Booleans become check and cross
                    // marks, decimals are converted to double, sbyte is widened to int, and DBNull
                    // leaves the cell empty.
                    Type type = value.GetType();

                    if (type == typeof(String))
                    {
                        cell.SetCellValue((String)value);
                    }
                    else if (type == typeof(int))
                    {
                        cell.SetCellValue((int)value);
                    }
                    else if (type == typeof(Boolean))
                    {
                        cell.SetCellValue((Boolean)value ? "√" : "×");
                    }
                    else if (type == typeof(decimal))
                    {
                        cell.SetCellValue(decimal.ToDouble((decimal)value));
                    }
                    else if (type == typeof(Double))
                    {
                        cell.SetCellValue((Double)value);
                    }
                    else if (type == typeof(DateTime))
                    {
                        cell.SetCellValue((DateTime)value);
                    }
                    else if (type == typeof(sbyte))
                    {
                        cell.SetCellValue(Convert.ToInt32(value));
                    }
                    else if (type == typeof(DBNull))
                    {
                    }
                    else
                        throw new InvalidOperationException(String.Format("不支持的数据类型 {0}: {1}", type.Name, value));
                }
            }

            return row.Cells[0];
        }

        /// <summary>
        /// Styles come from the shared cache: the first call for a kind creates a style from
        /// fontSize and isBold, and later calls for that kind reuse it whatever their own arguments
        /// are. FontHeight is in twentieths of a point, so size 10 gives 200.
        /// </summary>
        static void InitCell(ICell cell, short fontSize, bool isBold, RowKind kind)
        {
            var dict = (Dictionary<RowKind, ICellStyle>)dictionary;
            ICellStyle cellStyle;
            if (!dict.TryGetValue(kind, out cellStyle))
            {
                cellStyle = cell.Sheet.Workbook.CreateCellStyle();
                IFont font = cell.Sheet.Workbook.CreateFont();
                font.FontName = "宋体";
                font.FontHeight = (short)(fontSize * 20);
                font.Boldweight = (short)(isBold ? 1000 : 240);
                cellStyle.SetFont(font);
                dict.Add(kind, cellStyle);
            }
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// Aspose row writer: creates a one-row range of min(columnCount, 256) cells and merges it
        /// when only one value is given; each cell gets its own font settings instead of a shared
        /// style.
        /// </summary>
        static Range CreateRow(Worksheet sheet, int rowIndex, int columnCount, IList values,
            bool isBold, IList<IDataFormatter> dataFormatters)
        {
            var range = sheet.Cells.CreateRange(rowIndex, 0, 1, Math.Min(columnCount, 256));
            if (values.Count == 1)
            {
                range.Merge();
            }

            for (int i = 0; i < Math.Min(values.Count, 256); i++)
            {
                var cell = range[0, i];
                InitCell(cell, 10, isBold);
                Object value = values[i];
                if (value != null)
                {
                    Type type = value.GetType();

                    // Uses the same exact-type dispatch as the NPOI row writer, including the
                    // exception for unlisted types.
                    if (type == typeof(String))
                    {
                        cell.PutValue((String)value);
                    }
                    else if (type == typeof(int))
                    {
                        cell.PutValue((int)value);
                    }
                    else if (type == typeof(Boolean))
                    {
                        cell.PutValue((Boolean)value ? "√" : "×");
                    }
                    else if (type == typeof(decimal))
                    {
                        cell.PutValue(decimal.ToDouble((decimal)value));
                    }
                    else if (type == typeof(Double))
                    {
                        cell.PutValue((Double)value);
                    }
                    else if (type == typeof(DateTime))
                    {
                        cell.PutValue((DateTime)value);
                    }
                    else if (type == typeof(sbyte))
                    {
                        cell.PutValue(Convert.ToInt32(value));
                    }
                    else if (type == typeof(DBNull))
                    {
                    }
                    else
                        throw new InvalidOperationException(String.Format("不支持的数据类型 {0}: {1}", type.Name, value));

                    // When a column's formatter yields a custom format for this value, that format
                    // becomes the cell's Excel number format, so the stored value is kept and only
                    // its display changes.
                    if (dataFormatters != null)
                    {
                        var formatter = dataFormatters[i];
                        if (formatter != null)
                        {
                            var text = formatter.GetCustomFormat(value);
                            if (text != null)
                                cell.Style.Custom = text;
                        }
                    }
                }
            }

            return range;
        }

        /// <summary>
        /// Sets the font name, the size in points and bold directly on the cell's own style.
        /// </summary>
        static void InitCell(Cell cell, short fontSize, bool isBold)
        {
            cell.Style.Font.Name = "宋体";
            cell.Style.Font.Size = fontSize;
            cell.Style.Font.IsBold = isBold;
        }

        #endregion
    }
}
