/*
 * Event delegate in the standard sender-plus-arguments shape, carrying a RowCalculatedEventArgs.
 */
using System;
using Carpa.Collections;

namespace CarpaClient.Controls
{
    public delegate void RowCalculatedEventHandler(Object sender, RowCalculatedEventArgs e);
}
