/*
 * ActionBase parses its required Type string into a type name and an assembly name when
 * ObjectBase.DoInit runs, which happens when Plugin is assigned. It also holds the resolved Type
 * once that is set. Action keeps its attach actions unique by Type and reports the plugins of
 * those not yet loaded. After its own ActionType is known, it resolves each attach action type and
 * registers it against its own type.
 */
using System;
using System.Collections.Generic;
using Galbenia.Serialization.Xml;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Framework.Models
{
    public abstract class ActionBase : ObjectBase
    {
        string typeFullName;
        string typeAssemblyName;
        string m_Type;
        Type actionType;

        [NotEmpty]
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        protected override void DoInit()
        {
            base.DoInit();

            // Until Plugin has been assigned, TypeFullName and TypeAssemblyName stay null.
            ParseType(Type, out typeFullName, out typeAssemblyName);
        }

        internal string TypeFullName
        {
            get { return typeFullName; }
        }

        internal string TypeAssemblyName
        {
            get { return typeAssemblyName; }
        }

        internal Type ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }
    }

    public class Action : ActionBase
    {
        IList<AttachAction> attachActionList = new List<AttachAction>();
        ulong limitID;

        public ulong LimitID
        {
            get { return limitID; }
            set { limitID = value; }
        }

        public void AddAttachAction(AttachAction attachAction)
        {
            // The raw Type strings are compared exactly, so "A.B" and "A.B, Asm" count as
            // different attach actions.
            AttachAction existingAttachAction = FindAttachActionByType(attachAction.Type);
            if (existingAttachAction != null)
            {
                throw new InvalidOperationException(
                    string.Format("处理插件“{0}”时发现Type=“{1}”的AttachAction已经在附加到“{2}”", attachAction.Plugin.Name,
                        attachAction.Type,
                        attachAction.Target));
            }

            attachActionList.Add(attachAction);
        }

        AttachAction FindAttachActionByType(string type)
        {
            foreach (AttachAction attachAction in attachActionList)
            {
                if (attachAction.Type == type)
                {
                    return attachAction;
                }
            }

            return null;
        }

        /// <summary>
        /// 需要下载的附加操作的插件。如果这个操作本身对应的插件没有下载，也加进去了
        /// </summary>
        public IList<Plugin> NeedDownloadAttachActionPlugins
        {
            get
            {
                // The list holds each distinct unloaded attach plugin once, compared by reference.
                // The action's own plugin is included only when one of its attach actions also
                // belongs to it, which is why callers check it separately.
                List<Plugin> attachPluginList = new List<Plugin>();

                foreach (AttachAction attachAction in attachActionList)
                {
                    Plugin plugin = attachAction.Plugin;
                    if (plugin.PluginAssembly == null)
                    {
                        if (!attachPluginList.Contains(plugin))
                        {
                            attachPluginList.Add(plugin);
                        }
                    }
                }

                return attachPluginList;
            }
        }

        /// <summary>
        /// Must be called after this action's ActionType is set and after every attach plugin is
        /// loaded, because each lookup uses its plugin's PluginAssembly. Attach actions that
        /// already have a type are skipped, so they are not registered twice.
        /// </summary>
        public void InitAttachActionsType()
        {
            foreach (AttachAction attachAction in attachActionList)
            {
                if (attachAction.ActionType == null)
                {
                    attachAction.ActionType = Common.ConfigUtils.GetType(attachAction.Plugin.PluginAssembly, attachAction.TypeFullName);

                    // ActionType here is this Action's own type, and the attach type is registered
                    // against it.
                    ActionManager.RegisterAttachAction(ActionType, attachAction.ActionType);
                }
            }
        }
    }
}
