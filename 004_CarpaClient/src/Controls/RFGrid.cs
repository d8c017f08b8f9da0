/*
 * Extends the grid with optional user-defined columns for header (表头) and detail (表体) data. On
 * construction it asks the server which custom slots are enabled, as comma-separated numbers, and
 * adds a hidden, read-only column for each slot. Slots 1-5 and 17-26 become text columns, 6-10 and
 * 27-31 number columns, 32 a date column, and 11-16 and 33-40 base-information pickers. When
 * columns are configured, DoConfigColumns removes the header or detail custom columns whose
 * section is switched off and applies CsAllowSort to those kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Controls
{
    public class RFGrid : XWGrid
    {

        #region Properties

        /// <summary>
        /// Creates a new proxy on every read; the constructor reads it once.
        /// </summary>
        protected ReportBasePagerServiceProxy Service
        {
            get
            {
                return new ReportBasePagerServiceProxy();
            }
        }

        /// <summary>
        /// Read only in DoConfigColumns, so a value set after construction still decides whether
        /// header custom columns are kept.
        /// </summary>
        private bool csShowIndex = false;
        /// <summary>
        /// 是否显示表头自定义
        /// </summary>
        public bool CsShowIndex
        {
            get
            {
                return csShowIndex;
            }
            set
            {
                csShowIndex = value;
            }
        }

        private bool csShowDetail = false;
        /// <summary>
        /// 是否显示表体自定义
        /// </summary>
        public bool CsShowDetail
        {
            get
            {
                return csShowDetail;
            }
            set
            {
                csShowDetail = value;
            }
        }

        /// <summary>
        /// The constructor runs before any property is set on a new instance, so columns created
        /// there always see true; DoConfigColumns later applies the value actually set to the
        /// columns that remain.
        /// </summary>
        private bool csAllowSort = true;
        /// <summary>
        /// 是否允许排序
        /// </summary>
        public bool CsAllowSort
        {
            get { return csAllowSort; }
            set { csAllowSort = value; }
        }
        #endregion

        #region Ctor
        public RFGrid()
        {
            // indexshow and detailshow are comma lists of enabled slot numbers, such as
            // "1,2,17,32"; header columns are added before detail columns.
            IHashObject param = Service.GetDiyColumnConfigCount();
            AddIndexCoustom(param.GetValue<string>("indexshow"));
            AddDetialCoustom(param.GetValue<string>("detailshow"));
        }
        #endregion

        #region Methods
        /// <summary>
        /// 配置列-重写
        /// </summary>
        protected override void DoConfigColumns()
        {
            // Base configuration runs first, so the removal below works on the full column set.
            base.DoConfigColumns();
            List<Column> ls = new List<Column>();
            foreach (Column item in Columns)
            {
                // Header custom columns are found either by a ModuleTag containing _head or by a
                // ColumnName holding both sysdiy and head, as the base-information ones do, for
                // example $etype$sysdiy11_head.
                if ((item.ModuleTag != null && item.ModuleTag.Contains("_head")) || (item.ColumnName.Contains("sysdiy") && item.ColumnName.Contains("head")))
                {
                    if (CsShowIndex)
                    {
                        item.AllowSort = CsAllowSort;
                    }
                    else
                    {
                        // Collected here and removed after the scan, so Columns is not changed
                        // while it is being enumerated.
                        ls.Add(item);
                    }
                }
                else if ((item.ModuleTag != null && item.ModuleTag.Contains("_detail")) || (item.ColumnName.Contains("sysdiy") && !item.ColumnName.Contains("head")))
                {
                    // Reached only when the header test fails, so a sysdiy name without head
                    // counts as detail; columns matching neither test are left as they are.
                    if (CsShowDetail)
                    {
                        item.AllowSort = CsAllowSort;
                    }
                    else
                    {
                        ls.Add(item);
                    }
                }
            }

            foreach (var item in ls)
            {
                Columns.Remove(item);
            }
        }

        private bool IsExistsConfig(string config, int i)
        {
            // Matches whole entries exactly: for "1,2,17,32", i = 17 gives true and i = 7 false,
            // and an entry written with a space, like " 2", does not match 2. config must not be
            // null, because Split is called on it directly.
            string[] ss = config.Split(',');
            foreach (string j in ss)
            {
                if (j == i.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 表头新增配置列 特殊配置管理数量之后取值
        /// </summary>
        /// <param name="config">配置列"1,2,17,32"</param>
        private void AddIndexCoustom(string config)
        {
            #region 1-5 17-26  text
            // Slots 6-16 are skipped, leaving text columns for 1-5 and 17-26; columns are added in
            // ascending slot order, whatever order config lists them in.
            for (var i = 1; i <= 26; i++)
            {
                if (i > 5 && i < 17)
                {
                    continue;
                }
                else if (!IsExistsConfig(config, i))
                {
                    continue;
                }
                else
                {
                    // Every custom column starts hidden and read-only, marked IsDiyCol, with
                    // SaveInitVisible and SaveInitConfig set; a header data field takes the form
                    // sysdiy3_head for slot 3.
                    TextColumn column = new TextColumn();
                    column.DataField = "sysdiy" + i.ToString() + "_head";
                    column.Caption = "表头自定义" + i.ToString();
                    column.ModuleTag = "cs_number_head";
                    column.AllowSort = CsAllowSort;
                    column.AllowFilter = true;
                    column.SaveInitVisible = true;
                    column.SaveInitConfig = true;
                    column.IsVisible = false;
                    column.IsReadOnly = true;
                    column.IsDiyCol = true;
                    Columns.Add(column);
                }
            }
            #endregion

            #region 6-10 27-31  number
            // Skips 11-26, so the number columns cover 6-10 and 27-31.
            for (var i = 6; i <= 31; i++)
            {
                if (i > 10 && i < 27)
                {
                    continue;
                }
                else if (!IsExistsConfig(config, i))
                {
                    continue;
                }
                else
                {
                    XWNumberColumn column = new XWNumberColumn();
                    column.DataField = "sysdiy" + i.ToString() + "_head";
                    column.Caption = "表头自定义" + i.ToString();
                    column.ModuleTag = "cs_text_head";
                    column.AllowSort = CsAllowSort;
                    column.AllowFilter = true;
                    column.SaveInitVisible = true;
                    column.SaveInitConfig = true;
                    column.IsVisible = false;
                    column.IsReadOnly = true;
                    column.DecimalScale = 10;
                    column.IsDiyCol = true;
                    Columns.Add(column);
                }
            }
            #endregion

            #region 32  date
            // Slot 32 is the single date slot.
            if (IsExistsConfig(config, 32))
            {
                DateColumn column = new DateColumn();
                column.DataField = "sysdiy" + 32.ToString() + "_head";
                column.Caption = "表头自定义" + 32.ToString();
                column.ModuleTag = "cs_text_head";
                column.AllowSort = CsAllowSort;
                column.AllowFilter = true;
                column.SaveInitVisible = true;
                column.SaveInitConfig = true;
                column.IsVisible = false;
                column.IsReadOnly = true;
                column.IsDiyCol = true;
                Columns.Add(column);
            }
            #endregion

            #region 11-16 33-40 baseinfo
            // Base-information header slots go through GetNewBaseColumn with ifIndex true; the
            // type name passed becomes the column's TypeName. Slots 11 and 33-36 use etype, 12
            // ptype, 13 btype, 14 and 37-40 dtype, and 15 ktype.
            if (IsExistsConfig(config, 11)) GetNewBaseColumn(11, "etype", true);
            if (IsExistsConfig(config, 33)) GetNewBaseColumn(33, "etype", true);
            if (IsExistsConfig(config, 34)) GetNewBaseColumn(34, "etype", true);
            if (IsExistsConfig(config, 35)) GetNewBaseColumn(35, "etype", true);
            if (IsExistsConfig(config, 36)) GetNewBaseColumn(36, "etype", true);


            if (IsExistsConfig(config, 12)) GetNewBaseColumn(12, "ptype", true);

            if (IsExistsConfig(config, 13)) GetNewBaseColumn(13, "btype", true);

            if (IsExistsConfig(config, 14)) GetNewBaseColumn(14, "dtype", true);
            if (IsExistsConfig(config, 37)) GetNewBaseColumn(37, "dtype", true);
            if (IsExistsConfig(config, 38)) GetNewBaseColumn(38, "dtype", true);
            if (IsExistsConfig(config, 39)) GetNewBaseColumn(39, "dtype", true);
            if (IsExistsConfig(config, 40)) GetNewBaseColumn(40, "dtype", true);


            if (IsExistsConfig(config, 15)) GetNewBaseColumn(15, "ktype", true);
            // Slot 16 is added only when SysData.IfSType is on, even if config lists it.
            if (SysData.IfSType)
            {
                if (IsExistsConfig(config, 16)) GetNewBaseColumn(16, "stype", true);
            }
            #endregion
        }

        /// <summary>
        /// 新增基础信息字段  开启智能选择
        /// </summary>
        /// <param name="csindex">自定义的列序号</param>
        /// <param name="typeName">基础信息类型</param>
        private void GetNewBaseColumn(int csindex, string typeName, bool ifIndex)
        {
            string csname;
            string csdataField;
            string csmoduleTag;
            // ifIndex picks the header form (caption 表头自定义N, field SysDiyN_head) or the detail
            // form (caption 表体自定义N, field SysDiyN).
            if (ifIndex)
            {
                csname = "表头自定义" + csindex.ToString();
                csdataField = "SysDiy" + csindex.ToString() + "_head";
                csmoduleTag = "cs_baseinfo_head";
            }
            else
            {
                csname = "表体自定义" + csindex.ToString();
                csdataField = "SysDiy" + csindex.ToString();
                csmoduleTag = "cs_baseinfo_detail";
            }
            XWBaseInfoColumn column = new XWBaseInfoColumn();
            column.TypeName = typeName;
            column.DataField = csdataField;
            column.DisplayFields = "fullname";
            // The single display field, fullname, is shown under the custom caption.
            column.DisplayCaptions = csname;

            column.ModuleTag = csmoduleTag;
            // Sorting is set to true here rather than to CsAllowSort; DoConfigColumns later
            // applies CsAllowSort to the columns it keeps.
            column.AllowSort = true;
            column.AllowFilter = true;
            column.SaveInitVisible = true;
            column.SaveInitConfig = true;
            column.IsVisible = false;
            column.IsReadOnly = true;

            //在没有输入的情况下，Expand的按钮状态，本属性需要放在Column设置前边
            column.AllowExpand = true;
            // Builds the name from type and field and lowercases it. Header slot 11 with etype
            // gives $etype$sysdiy11_head, which contains sysdiy and head, so DoConfigColumns files
            // it under header. The detail form, $etype$sysdiy11, has no head and is filed under
            // detail.
            column.ColumnName = string.Format("${0}${1}", typeName, csdataField).ToLower();

            column.IsDiyCol = true;
            Columns.Add(column);
        }

        /// <summary>
        /// 表体新增配置列 特殊配置管理数量之后取值
        /// </summary>
        /// <param name="config">配置列"1,2,17,32"</param>
        private void AddDetialCoustom(string config)
        {
            #region 1-5 17-26  text
            // Uses the same slot layout as the header method, but data fields have no suffix
            // (sysdiy3 for slot 3) and captions read 表体自定义N.
            for (var i = 1; i <= 26; i++)
            {
                if (i > 5 && i < 17)
                {
                    continue;
                }
                else if (!IsExistsConfig(config, i))
                {
                    continue;
                }
                else
                {
                    TextColumn column = new TextColumn();
                    column.DataField = "sysdiy" + i.ToString();
                    column.Caption = "表体自定义" + i.ToString();
                    column.ModuleTag = "cs_text_detail";
                    column.AllowSort = CsAllowSort;
                    column.AllowFilter = true;
                    column.SaveInitVisible = true;
                    column.SaveInitConfig = true;
                    column.IsVisible = false;
                    column.IsReadOnly = true;
                    column.IsDiyCol = true;
                    Columns.Add(column);
                }
            }
            #endregion

            #region 6-10 27-31  number
            // Number slots are again 6-10 and 27-31, matching the header layout.
            for (var i = 6; i <= 31; i++)
            {
                if (i > 10 && i < 27)
                {
                    continue;
                }
                else if (!IsExistsConfig(config, i))
                {
                    continue;
                }
                else
                {
                    XWNumberColumn column = new XWNumberColumn();
                    column.DataField = "sysdiy" + i.ToString();
                    column.Caption = "表体自定义" + i.ToString();
                    column.ModuleTag = "cs_number_detail";
                    column.AllowSort = CsAllowSort;
                    column.AllowFilter = true;
                    column.SaveInitVisible = true;
                    column.SaveInitConfig = true;
                    column.IsVisible = false;
                    column.IsReadOnly = true;
                    column.DecimalScale = 10;
                    column.IsDiyCol = true;
                    Columns.Add(column);
                }
            }
            #endregion

            #region 32  date
            if (IsExistsConfig(config, 32))
            {
                DateColumn column = new DateColumn();
                column.DataField = "sysdiy" + 32.ToString();
                column.Caption = "表体自定义" + 32.ToString();
                column.ModuleTag = "cs_number_detail";
                column.AllowSort = CsAllowSort;
                column.AllowFilter = true;
                column.SaveInitVisible = true;
                column.SaveInitConfig = true;
                column.IsVisible = false;
                column.IsReadOnly = true;
                column.IsDiyCol = true;
                Columns.Add(column);
            }
            #endregion

            #region 11-16 33-40 baseinfo
            // Base-information detail columns use ifIndex false and the same slot-to-type mapping
            // as the header.
            if (IsExistsConfig(config, 11)) GetNewBaseColumn(11, "etype", false);
            if (IsExistsConfig(config, 33)) GetNewBaseColumn(33, "etype", false);
            if (IsExistsConfig(config, 34)) GetNewBaseColumn(34, "etype", false);
            if (IsExistsConfig(config, 35)) GetNewBaseColumn(35, "etype", false);
            if (IsExistsConfig(config, 36)) GetNewBaseColumn(36, "etype", false);

            if (IsExistsConfig(config, 12)) GetNewBaseColumn(12, "ptype", false);

            if (IsExistsConfig(config, 13)) GetNewBaseColumn(13, "btype", false);

            if (IsExistsConfig(config, 14)) GetNewBaseColumn(14, "dtype", false);
            if (IsExistsConfig(config, 37)) GetNewBaseColumn(37, "dtype", false);
            if (IsExistsConfig(config, 38)) GetNewBaseColumn(38, "dtype", false);
            if (IsExistsConfig(config, 39)) GetNewBaseColumn(39, "dtype", false);
            if (IsExistsConfig(config, 40)) GetNewBaseColumn(40, "dtype", false);

            if (IsExistsConfig(config, 15)) GetNewBaseColumn(15, "ktype", false);
            // As for the header, slot 16 depends on SysData.IfSType.
            if (SysData.IfSType)
            {
                if (IsExistsConfig(config, 16)) GetNewBaseColumn(16, "stype", false);
            }
            #endregion
        }
        #endregion
    }
}
