using System.Windows;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The defaults of the controls, the messages and the look, set once at start.
    /// </summary>
    public static partial class ClientSettings
    {
        static string okButtonText = "确定";
        static string cancelButtonText = "取消";
        static string closeButtonText = "关闭";
        static bool gridPagerDefaultShowRefreshButton = true;
        static double gridDefaultHeight = double.NaN;
        static int gridColumnDefaultHeaderAlign;

        /// <summary>
        /// The theme (ThemeManager.RegisterTheme) the client shows at start.
        /// </summary>
        public static string DefaultSkinName { get; set; }

        /// <summary>
        /// The font of the pages, as a font family list ("A,B"); empty keeps the host's font.
        /// </summary>
        public static string DefaultFontFamily { get; set; }

        /// <summary>
        /// The text of the message boxes' OK button.
        /// </summary>
        public static string OkButtonText
        {
            get { return okButtonText; }
            set { okButtonText = value; }
        }

        /// <summary>
        /// The text of the message boxes' Cancel button.
        /// </summary>
        public static string CancelButtonText
        {
            get { return cancelButtonText; }
            set { cancelButtonText = value; }
        }

        /// <summary>
        /// The text of the dialogs' Close button.
        /// </summary>
        public static string CloseButtonText
        {
            get { return closeButtonText; }
            set { closeButtonText = value; }
        }

        /// <summary>
        /// The height of a grid whose page gives none (NaN: as its content).
        /// </summary>
        public static double GridDefaultHeight
        {
            get { return gridDefaultHeight; }
            set { gridDefaultHeight = value; }
        }

        /// <summary>
        /// The width of a grid column whose page gives none (0: as its content).
        /// </summary>
        public static double GridColumnDefaultWidth { get; set; }

        /// <summary>
        /// How a grid column's header is aligned when its page does not say. (Kept as a number:
        /// a field of a presentation type would load that assembly with the class.)
        /// </summary>
        public static HorizontalAlignment GridColumnDefaultHeaderAlign
        {
            get { return (HorizontalAlignment)gridColumnDefaultHeaderAlign; }
            set { gridColumnDefaultHeaderAlign = (int)value; }
        }

        /// <summary>
        /// Whether a grid's pager shows its refresh button when its page does not say.
        /// </summary>
        public static bool GridPagerDefaultShowRefreshButton
        {
            get { return gridPagerDefaultShowRefreshButton; }
            set { gridPagerDefaultShowRefreshButton = value; }
        }

        /// <summary>
        /// Whether a click on a delete column's header appends a row when its page does not say.
        /// </summary>
        public static bool RowDeleteColumnDefaultAllowAppendRow { get; set; }

        /// <summary>
        /// The value a selector holds when nothing is picked.
        /// </summary>
        public static object DefaultSelectorValue { get; set; }

        /// <summary>
        /// Grids export to Excel through the print control (CPrint).
        /// </summary>
        public static bool GridExportXlsUseCPrint { get; set; }

        /// <summary>
        /// Printing shows a column's null replacement text (ReplaceText) from a copy of the
        /// column, so that a print never changes the text the page shows.
        /// </summary>
        public static bool GridColumnUseReplaceTextForNull { get; set; }

        /// <summary>
        /// Pagers show the box that goes to a page by its number.
        /// </summary>
        public static bool ShowGotoPagePanel { get; set; }

        /// <summary>
        /// The configuration a user saves for a grid holds its static band columns too.
        /// </summary>
        public static bool SaveStaticBandColumnConfig { get; set; }
    }
}
