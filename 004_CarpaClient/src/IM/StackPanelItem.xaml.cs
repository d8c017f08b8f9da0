/*
 * Shows a title next to a parenthesised count. Both are set in the constructor and can be replaced
 * later through the write-only SetTitle and SetCount, and every title passes through the same
 * formatting.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

namespace CarpaClient.IM {
    public partial class StackPanelItem : UserControl {
        public IList<IHashObject> messageList = new List<IHashObject>();
        public StackPanelItem(string title,int count) {
            InitializeComponent();
            lblTitle.Content = GetFormatTitle(title.Trim());
            lblCount.Content = "(" + count + ")";
        }

        public string SetTitle {
            set { lblTitle.Content = GetFormatTitle(value); }
        }
        public int SetCount {
            set { lblCount.Content = "(" + value + ")"; }
        }

        /// <summary>
        /// A title longer than 10 characters becomes AppUtils.Left(title, 10) plus "...". A shorter
        /// title gets two spaces per pass, for i/2 - 1 passes with i = 33 - length, so a
        /// 4-character title gets 13 passes and 26 spaces.
        /// </summary>
        private string GetFormatTitle(string title) {
            if (title.Length > 10) {
                title = AppUtils.Left(title, 10) + "...";
            }
            else {
                for (int i = 33 - title.Length, j = 0; j < i / 2 - 1; j++) {
                    title += "  ";
                }
            }
            return title;
        }
    }
}
