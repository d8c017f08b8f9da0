/*
 * Collects the FXGrid controls among a form's controls once, at construction, keeping the order
 * ForEach visits them, and returns them by index. An index past the last grid gives null rather
 * than an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls
{
    public class FxGridCollCollections
    {
        private List<FXGrid> gridList;

        public FxGridCollCollections(Form form)
        {
            gridList = new List<FXGrid>();
            form.Controls.ForEach(item =>
            {
                if (item is FXGrid)
                {
                    gridList.Add(item as FXGrid);
                }
            });

        }
        public FXGrid this[int index]
        {
            get
            {
                if (gridList == null) return null;
                if (gridList.Count <= 0) return null;
                // With two grids, index 2 gives 1 < 2 and returns null.
                if ((gridList.Count - 1) < index) return null;

                return gridList[index];

            }
        }
    }
}
