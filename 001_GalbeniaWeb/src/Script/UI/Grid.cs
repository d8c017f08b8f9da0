using System;
using System.Collections.Generic;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// The data grid (&lt;Grid&gt;): its &lt;Column&gt; tags (bands hold columns of their own)
    /// make the header rows; the client fills the rows from DataSource (a pager data source
    /// through its Pager). A saved layout (GridConfig under ConfigGUID) overrides the columns'
    /// captions, widths and visibility.
    /// </summary>
    public class Grid : WebControlEx
    {
        private readonly ColumnCollection columns = new ColumnCollection();
        private int maxLevel = 1;
        private int defaultColumnWidth = 80;
        private GridConfigData config;
        private bool configLoaded;

        public ColumnCollection Columns { get { return columns; } }

        public int DefaultColumnWidth
        {
            get { return defaultColumnWidth; }
            set { defaultColumnWidth = value; }
        }

        /// <summary>
        /// The key of the grid's saved layout.
        /// </summary>
        public string ConfigGUID { get; set; }

        public bool AllowConfig { get; set; }

        public string Pager { get; set; }

        public object DataSource { get; set; }

        internal int MaxLevel { get { return maxLevel; } }

        internal void SetMaxLevel(int level)
        {
            if (level > maxLevel) maxLevel = level;
        }

        internal void AddColumn(Column column)
        {
            columns.Add(column);
        }

        private IEnumerable<Column> Leaves
        {
            get
            {
                foreach (Column column in columns)
                {
                    if (!column.HasChildren) yield return column;
                }
            }
        }

        private GridConfigData Config
        {
            get
            {
                if (!configLoaded)
                {
                    configLoaded = true;
                    if (!String.IsNullOrEmpty(ConfigGUID)) config = GridConfig.LoadData(ConfigGUID);
                }
                return config;
            }
        }

        private object GetConfigValue(string key, string columnName)
        {
            if (Config == null || String.IsNullOrEmpty(columnName)) return null;
            IHashObject values = Config.GetValue<IHashObject>(key);
            return values == null ? null : values[columnName];
        }

        internal bool GetColumnVisible(string name, bool designVisible)
        {
            object value = GetConfigValue("ColumnsVisible", name);
            return value == null ? designVisible : Convert.ToBoolean(value);
        }

        internal string GetColumnCaption(string name, string designCaption)
        {
            object value = GetConfigValue("ColumnsCaption", name);
            return value == null ? designCaption : value.ToString();
        }

        internal int GetColumnWidth(string name, int designWidth)
        {
            object value = GetConfigValue("ColumnsWidth", name);
            return value == null ? designWidth : Convert.ToInt32(value);
        }

        protected override string GetScriptTypeName()
        {
            return "Grid";
        }

        protected override string GetCssClass()
        {
            return "Grid";
        }

        public override void DoTag(HtmlTextWriter writer)
        {
            // The columns run first (they add themselves), then the grid renders with them.
            InvokeBody(new HtmlTextWriter(null, writer.Indenting));
            int leafIndex = 0, bandIndex = 0;
            foreach (Column column in columns)
            {
                if (column.HasChildren) column.BandIndex = bandIndex++;
                else column.Index = leafIndex++;
            }
            base.DoTag(writer);
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteBeginTable();
            writer.WriteTableAttribute();
            writer.WriteClassAttribute("GridHeader");
            for (int level = 1; level <= maxLevel; level++)
            {
                writer.WriteBeginTr();
                foreach (Column column in columns)
                {
                    if (column.Level == level) column.RenderTagWithoutScript(writer);
                }
                writer.WriteEndTag();
            }
            writer.WriteEndTag();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteEndTag();
        }

        protected override void InitScript()
        {
            base.InitScript();
            List<object> columnScripts = new List<object>();
            foreach (Column column in Leaves)
            {
                columnScripts.Add(column.GetCreateParams());
            }
            AddScriptProperty("columns", columnScripts);
            AddScriptProperty("configGUID", ConfigGUID);
            AddScriptProperty("allowConfig", AllowConfig, Settings.GridDefaultAllowConfig);
            AddScriptProperty("pagerId", Pager);
        }
    }

    public class TextColumn : Column
    {
        protected override string GetScriptTypeName() { return "TextColumn"; }
    }

    public class NumberColumn : Column
    {
        protected override string GetScriptTypeName() { return "NumberColumn"; }
    }

    public class PercentColumn : NumberColumn
    {
        protected override string GetScriptTypeName() { return "PercentColumn"; }
    }

    public class DateColumn : Column
    {
        protected override string GetScriptTypeName() { return "DateColumn"; }
    }

    public class DateTimeColumn : DateColumn
    {
        protected override string GetScriptTypeName() { return "DateTimeColumn"; }
    }

    public class CheckBoxColumn : Column
    {
        protected override string GetScriptTypeName() { return "CheckBoxColumn"; }
    }

    /// <summary>A column of check boxes that select rows.</summary>
    public class MultiSelectColumn : CheckBoxColumn
    {
        protected override string GetScriptTypeName() { return "MultiSelectColumn"; }
    }

    public class HyperLinkColumn : Column
    {
        protected override string GetScriptTypeName() { return "HyperLinkColumn"; }
    }

    public class ButtonColumn : Column
    {
        protected override string GetScriptTypeName() { return "ButtonColumn"; }
    }

    public class MemoColumn : Column
    {
        protected override string GetScriptTypeName() { return "MemoColumn"; }
    }

    /// <summary>A column whose editor the client picks per row.</summary>
    public class DynamicColumn : Column
    {
        protected override string GetScriptTypeName() { return "DynamicColumn"; }
    }

    public class ImageColumn : Column
    {
        protected override string GetScriptTypeName() { return "ImageColumn"; }
    }

    public class ImageListColumn : Column
    {
        protected override string GetScriptTypeName() { return "ImageListColumn"; }
    }

    /// <summary>
    /// The base of data-bound controls that the client fills.
    /// </summary>
    public abstract class DataControl : WebControlEx
    {
    }
}
