/*
 * Declares two delegates; SetSelectedRowData takes rowdata by ref, so a handler can replace the
 * caller's row object.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Common
{
    public delegate void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata);

    public delegate void RefAccount(object sender, EventArgs e);
}
