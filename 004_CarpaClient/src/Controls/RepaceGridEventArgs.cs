/*
 * Carries the data for FXGrid's BeforeReplacing event and applies it. ChangeColumnCaption reads
 * ReplaceCaptionDataSource as an object array of hash objects. For each one it finds the grid
 * column named by the value under DataFieldName and sets that column's caption and design caption
 * to the value under SetName. Handlers may change the two keys or set Cancel before FXGrid calls
 * ChangeColumnCaption.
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
    public class RepaceGridEventArgs : EventArgs
    {
        FXGrid _grid;
        public object ReplaceCaptionDataSource
        {
            get;
            set;
        }

        private bool cancel = false;
        /// <summary>
        /// Default key names, used as they stand unless a handler replaces them.
        /// </summary>
        private string setName = "SetName";
        private string dataFieldName = "FiledName";


        public RepaceGridEventArgs(FXGrid grid)
        {
            _grid = grid;
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        public string SetName
        {
            get
            {
                return this.setName;
            }
            set
            {
                this.setName = value;
            }
        }

        public string DataFieldName
        {
            get
            {
                return this.dataFieldName;
            }
            set
            {
                this.dataFieldName = value;
            }
        }

        public void ChangeColumnCaption()
        {
            try
            {
                if (null == this.ReplaceCaptionDataSource) return;
                List<object> olist = new List<object>();
                // The cast needs an object[]; another type, a missing key or a null entry throws
                // into the empty catch, which keeps captions already changed and skips the rest.
                olist.AddRange((object[])this.ReplaceCaptionDataSource);
                for (int i = 0; i < olist.Count; i++)
                {
                    IHashObject obj = olist[i] as IHashObject;
                    Column c = _grid.FindColumn(obj[dataFieldName].ToString());
                    // Entries that name no column of the grid are skipped.
                    if (null == c) continue;
                    c.DesignCaption = obj[setName].ToString();
                    c.Caption = obj[setName].ToString();
                }
            }
            catch { }
        }
    }
}
