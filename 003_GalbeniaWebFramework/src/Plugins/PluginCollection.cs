/*
 * Plain list of Plugin models with no added behavior.
 */
using System.Collections.Generic;
using Galbenia.Web.Framework.Models.Server;
namespace Galbenia.Web.Framework.Plugins
{
    sealed class PluginCollection : List<Plugin>
    {
    }
}
