using System;
using System.Collections.Generic;
using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The barcode label printer of the hosting page: WriteData gives the label fields, their
    /// widths and the values (label after label); Print prints them with the printer control.
    /// </summary>
    public class BarcodePrint : Control
    {
        const string ElementId = "BarcodePrint";
        string[] columns = new string[0];
        string[] widths = new string[0];
        readonly List<string[]> labels = new List<string[]>();

        public BarcodePrint()
        {
            Visibility = Visibility.Collapsed;
        }

        public void WriteData(string[] columns, string[] widths, string[] data)
        {
            if (columns.Length != widths.Length) throw new ArgumentException("字段与宽度的个数不一致", "widths");
            if (columns.Length == 0 ? data.Length > 0 : data.Length % columns.Length != 0)
                throw new ArgumentException("数据的个数不是字段个数的整数倍", "data");
            this.columns = columns;
            this.widths = widths;
            labels.Clear();
            for (int i = 0; i < data.Length; i += columns.Length)
            {
                var label = new string[columns.Length];
                Array.Copy(data, i, label, 0, columns.Length);
                labels.Add(label);
            }
        }

        public void Print()
        {
            PageObject.Call(ElementId, "Print", columns, widths, labels);
        }

        /// <summary>Prints the labels as many times as copies says.</summary>
        public void Print(int copies)
        {
            for (int i = 0; i < copies; i++) Print();
        }

        /// <summary>Opens the printer control's label settings.</summary>
        public void Config()
        {
            PageObject.Call(ElementId, "Config");
        }
    }
}
