/*
 * Arranges a form's controls to fit its width. The constructor finds FlowPanel, FlowPanel1,
 * FlowPanelParent and pnlList by name. It counts FlowPanel's visible children, measures their
 * labels, derives a column count and sets FlowPanelParent's height from the resulting rows.
 * pnlList is hidden unless it holds a control named costom1 to costom18. SetFlowPanelColumnCount
 * applies the computed count afterwards, giving FlowPanel1 one column fewer.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using Control = Galbenia.Windows.Controls.Control;

namespace CarpaClient.Vch {
	public class ControlAutoRank {
		private const int costomCount = 18;
		private Form form;
		private FlowPanel flowPanel;
		private FlowPanel flowPanel1;
		private VPanel pnlList;
		private IControl flowPanelParent;
		private int controlCount;
		private double controlWidth = 148;
		private double controlMaxLable = 55;
		private double flowPanelParentHeight = 150;
		private int columnCount = 3;
		private double windowFormWidth = 0;
		private double _minusWidth = 0;
		/// <summary>
		/// One entry per visible FlowPanel child: rounded-up label width plus controlWidth plus 27.
		/// It is filled by CalculateLableWidth and read by _CalculateColumnCount.
		/// </summary>
		private IList<double> ControlWidthList = new List<double>();

		//按窗体大小自动排放控件
		public ControlAutoRank(Form form) {
			this.form = form;
			InitFunction(form);
		}

		public ControlAutoRank(Form form, double minusWidth) {
			this.form = form;
			_minusWidth = minusWidth;
			InitFunction(form);
		}

		private void InitFunction(Form form) {
			if (form != null) {
				flowPanel = form.FindControl<FlowPanel>("FlowPanel");
				flowPanel1 = form.FindControl<FlowPanel>("FlowPanel1");
				flowPanelParent = form.FindControl<IControl>("FlowPanelParent");
				pnlList = form.FindControl<VPanel>("pnlList");
			}
			if (flowPanelParent != null) {
				// The order matters: the column count reads controlCount and ControlWidthList, and
				// the height reads columnCount.
				controlCount = ControlCount();
				controlMaxLable = CalculateLableWidth();
				columnCount = CalculateColumnCount();
				flowPanelParent.Height = GetVPanelHeight();
			}
			SetCusTomIsVisible();
		}

		public double WindowFormWidth {
			get { return windowFormWidth; }
			set { windowFormWidth = value; }
		}

		public double ControlWidth {
			set { controlWidth = value; }
		}

		public double FlowPanelParentHeight {
			set { flowPanelParentHeight = value; }
		}

		public void SetFlowPanelColumnCount() {
			if (flowPanel == null) return;
			flowPanel.ColumnCount = columnCount;
			if (flowPanel1 != null) {
				flowPanel1.ColumnCount = columnCount - 1;
			}
		}

		private bool IsContainsCustom() {
			if (pnlList == null) return false;
			for (int i = 1; i <= costomCount; i++) {
				if (pnlList.FindName("costom" + i) != null) {
					return true;
				}
			}
			return false;
		}

		private void SetCusTomIsVisible() {
			if (pnlList != null) {
				bool visible = pnlList.IsVisible;
				// The current visibility is kept only when a costom control exists; otherwise the
				// list is hidden.
				pnlList.IsVisible = !IsContainsCustom() ? false : visible;
			}
		}

		private double CalculateLableWidth() {
			TextBlock tb = new TextBlock();
			TextBlock tblongest = new TextBlock();
			double longestCount = 0;
			var children = flowPanel.GetChildren();
			foreach (Control item in children) {
				if (item.IsVisible) {
					tb.Text = item.Label;
					ControlWidthList.Add(System.Math.Ceiling(tb.ActualWidth) + controlWidth + 27);
				}

				// The longest label by character count, not by measured width, sets
				// controlMaxLable.
				if (item.IsVisible && !string.IsNullOrEmpty(item.Label) && item.Label.Length > longestCount) {
					longestCount = item.Label.Length;
					tblongest.Text = item.Label;
				}
			}
			return System.Math.Ceiling(tblongest.ActualWidth);
		}

		private int ControlCount() {
			var children = flowPanel.GetChildren();
			int count = 0;
			foreach (Control item in children) {
				count += item.IsVisible ? 1 : 0;
			}
			return count;
		}

		private int CalculateColumnCount() {
			int ret = 3;
			// For example, a form 1000 wide with no minus width leaves 990.
			if (form.Width > 0) windowFormWidth = form.Width - 10 - _minusWidth;
			else {
				var vSize = UIUtils.ApplicationHostSize;
				windowFormWidth = vSize.Width - 20 - _minusWidth;
			}
			ret = _CalculateColumnCount();
			return ret;
		}

		private int _CalculateColumnCount() {
			// First estimate: with width 990, controlWidth 148 and label 55, 990 / 230 = 4.3, so
			// ret is 4. The loop then tries 5 columns and more, up to controlCount. Widths are
			// dealt round-robin into columns, and each column takes its widest entry. The first
			// count whose column sum exceeds the width returns that count minus one. If no count
			// exceeds the width, the estimate ret is returned.
			int ret = (int)System.Math.Floor(windowFormWidth / (controlWidth + controlMaxLable + 27));
			int retint = ret + 1;
			for (int columnCount = retint; columnCount <= controlCount; columnCount++) {
				double[] arr = new double[columnCount];
				for (int i = 0; i < ControlWidthList.Count; i++) {
					if (ControlWidthList[i] > arr[i % columnCount]) {
						arr[i % columnCount] = ControlWidthList[i];
					}
				}
				if (windowFormWidth < _calMaxWidth(arr)) {
					return columnCount - 1;
				}
			}
			return ret;
		}

		private double _calMaxWidth(double[] arr) {
			double ret = 0;
			foreach (var item in arr) {
				ret += item;
			}
			return ret;
		}

		private double GetVPanelHeight() {
			// For example, 10 controls in 4 columns give 3 rows. The count is capped at 4 or 5 and
			// used directly as the index into the height tables.
			int rowCount = (int)System.Math.Ceiling((double)controlCount / (double)columnCount);
			double[] rowHeight = { 40, 65, 90, 115, 145, 165, 190, 215 };
			double[] rowHeightPC = { 55, 80, 105, 140, 160, 180, 205, 230 };
			int maxCount = 0;
			BillType billtype = (BillType)((HiddenField)(form.FindControl<HiddenField>("BillType") ?? new HiddenField())).Value;
			if (billtype == BillType.预算收入 || billtype == BillType.预算支出) {
				maxCount = 4;
			}
			else {
				maxCount = 5;
			}
			rowCount = rowCount >= maxCount ? maxCount : rowCount;
			// The alternate height table applies when the bill type's numeric value, as a string,
			// is in SysData.controlautorankbilltype. For 3 rows that gives 140 instead of 115.
			if (AppUtilsClient.ListContains(SysData.controlautorankbilltype, Convert.ToInt32(billtype).ToString())) {
				return rowHeightPC[rowCount];
			}
			else {
				return rowHeight[rowCount];
			}
		}
	}
}
