/*
 * Declares one delegate type for handlers that take an IHashObject of parameters and return an
 * IHashObject.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Serialization;
using Carpa.Net;

namespace DalreMex.BaseInfo
{
    public delegate IHashObject BaseInfoCacheEventHandler(IHashObject Params);
}
