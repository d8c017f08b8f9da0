/*
 * Renders a chart as a Flash object inside a div, with nearly every chart setting kept in one
 * FlashChartParams instance that the public properties read and write. InitScript hands a few of
 * those settings to the client-side script object. At EndRender the params are stored in session
 * under the control's client ID, and the Flash movie gets a data-file URL carrying that same ID,
 * so the data page can find them. Settings must be in place before EndRender, since that is when
 * they are stored and when the data source check runs.
 */
namespace Galbenia.Web.Script.UI {
    using Html;
    using System;
    using System.Configuration;

    public class FlashChart : WebControlEx {
        // Fields
        private FlashChartParams chartParams = new FlashChartParams();

        // Methods
        protected override string GetScriptTypeName() {
            return "FlashChart";
        }

        /// <summary>
        /// Only mode, title, pie-label flag and bar style reach the client script here; the other
        /// settings reach the chart only through the session-stored params.
        /// </summary>
        protected override void InitScript() {
            base.InitScript();
            base.AddScriptProperty("mode", this.Mode);
            base.AddScriptProperty("title", this.Title);
            base.AddScriptProperty("showPieLabel", this.ShowPieLabel);
            base.AddScriptProperty("barStyle", this.BarStyle);
        }

        protected override void BeginRender(HtmlTextWriter writer) {
            base.BeginRender(writer);
            // Opens the wrapper div that WriteEndTag closes as the last step of EndRender.
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer) {
            // A zero width or height falls back to 400 by 300, and this is applied before
            // base.EndRender runs so the defaults are already on Style.
            if (this.Width == 0) {
                this.Width = 400;
            }
            if (this.Height == 0) {
                this.Height = 300;
            }
            base.EndRender(writer);
            // Either a data source or a non-empty data file is required; with neither, rendering
            // stops with MissingAttributeException naming DataSource.
            if ((this.DataSource == null) && string.IsNullOrEmpty(this.DataFile)) {
                throw new MissingAttributeException("DataSource");
            }
            string clientID = this.ClientID;
            // Session is keyed by client ID, so a second chart with the same client ID in one
            // session replaces this entry.
            base.Context.Session[clientID] = this.chartParams;
            string path = base.context.PageInfo.GetGalbeniaWebResourceUrl("UI/Flash/open-flash-chart.swf");
            // For client ID "chart1" this yields SysUIRootPath followed by
            // "Chart/Data.gspx?ID=chart1", matching the session key written above.
            string str3 = PageTag.SysUIRootPath + "Chart/Data.gspx?ID=" + clientID;
            string loading = "正在加载 ...";
            // Both values are URL-encoded because they sit inside the flashvars string, where a
            // raw '&' or '?' from the data URL would split it into extra variables.
            string flashVars = "data-file=" + System.Web.HttpUtility.UrlEncode(str3) + "&loading=" + System.Web.HttpUtility.UrlEncode(loading);
            Flash writer2 = new Flash("100%", "100%", path, flashVars);
            // Codebase output stays on unless this app setting equals "true" ignoring case, so a
            // missing setting or any other value leaves it on.
            string appSetting = ConfigurationManager.AppSettings["FlashChart.DisableCodeBase"];
            writer2.WriteCodeBase = !string.Equals(appSetting, "true", StringComparison.OrdinalIgnoreCase);
            // The "_flash" suffix keeps the Flash object's ID distinct from the control's own
            // client ID.
            writer2.ID = this.ClientID + "_flash";
            writer2.Render(writer);
            writer.WriteEndTag();
        }

        // Properties
        public int Width {
            // Width and Height are kept on Style, not in the chart params, so they are never part
            // of the session entry.
            get {
                return this.Style.Width;
            }
            set {
                this.Style.Width = value;
            }
        }

        public int Height {
            get {
                return this.Style.Height;
            }
            set {
                this.Style.Height = value;
            }
        }

        /// <summary>
        /// This property and all that follow forward to chartParams and hold no state of their own.
        /// </summary>
        public ChartMode Mode {
            get {
                return this.chartParams.Mode;
            }
            set {
                this.chartParams.Mode = value;
            }
        }

        public ChartDataSourceBase DataSource {
            get {
                return this.chartParams.DataSource;
            }
            set {
                this.chartParams.DataSource = value;
            }
        }

        public string Title {
            get {
                return this.chartParams.Title;
            }
            set {
                this.chartParams.Title = value;
            }
        }

        public int DecimalScale {
            get {
                return this.chartParams.DecimalScale;
            }
            set {
                this.chartParams.DecimalScale = value;
            }
        }

        public bool ShowPieLabel {
            get {
                return this.chartParams.ShowPieLabel;
            }
            set {
                this.chartParams.ShowPieLabel = value;
            }
        }

        public int PieRadius {
            get {
                return this.chartParams.PieRadius;
            }
            set {
                this.chartParams.PieRadius = value;
            }
        }

        public string PieTip {
            get {
                return this.chartParams.PieTip;
            }
            set {
                this.chartParams.PieTip = value;
            }
        }

        public BarStyle BarStyle {
            get {
                return this.chartParams.BarStyle;
            }
            set {
                this.chartParams.BarStyle = value;
            }
        }

        public string BarColor {
            get {
                return this.chartParams.BarColor;
            }
            set {
                this.chartParams.BarColor = value;
            }
        }

        public int CurveWidth {
            get {
                return this.chartParams.CurveWidth;
            }
            set {
                this.chartParams.CurveWidth = value;
            }
        }

        /// <summary>
        /// DataFile is the alternative to DataSource, and a non-empty value alone passes the
        /// EndRender check.
        /// </summary>
        public string DataFile {
            get {
                return this.chartParams.DataFile;
            }
            set {
                this.chartParams.DataFile = value;
            }
        }
    }
}
