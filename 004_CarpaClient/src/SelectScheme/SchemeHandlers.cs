/*
 * Declares two scheme callbacks: a parameterless one named for running after a load, and one that
 * takes SchemeAppEventArgs with no sender.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;
using Carpa;
using Carpa.Net;
using System.Windows.Controls;
using System.Windows;

namespace CarpaClient.SelectScheme
{
    public delegate void LoadSchemeAfterHandler();

    public delegate void SchemeAppEventHandler(SchemeAppEventArgs e);



}
