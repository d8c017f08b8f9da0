/*
 * Binds the grid and two buttons from the layout to a LicenceDownloadAction: double-clicking a row
 * and clicking the first button both call downloadLicence, while the second button calls
 * deleteLicence.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
  public class LicenceDownloadForm: Form {
    internal XWGrid grid;

    protected override void InitializeAction() {
      grid = GetControl<XWGrid>("grid");
  		Button __button1 = GetControl<Button>("__button1");
  		Button __button2 = GetControl<Button>("__button2");


  		LicenceDownloadAction _action = (LicenceDownloadAction)Action;
  		grid.RowDoubleClick += new EventHandler(_action.downloadLicence);
			__button1.Click += new EventHandler(_action.downloadLicence);
			__button2.Click += new EventHandler(_action.deleteLicence);
  	}
  }
}
