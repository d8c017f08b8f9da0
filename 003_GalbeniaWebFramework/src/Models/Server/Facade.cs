/*
 * Configuration model of a facade: an implementation type string plus child items, from which
 * DoInit extracts and checks the advices once the owning plugin is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server
{
    public sealed class Facade : ObjectBase
    {
        #region 字段和属性
        string typeFullName;
        string typeAssemblyName;
        IList<Advice> advices;

        /// <summary>
        /// Facade的类型名称
        /// </summary>
        [NotEmpty]
        public string Type
        {
            get;
            set;
        }
        #endregion

        #region DoInit
        protected override void DoInit()
        {
            // Runs first so Properties and AfterCreating are parsed before the facade's own
            // fields.
            base.DoInit();

            // A Type string without an assembly part resolves to the plugin's assembly.
            this.ParseType(this.Type, out typeFullName, out typeAssemblyName);
            advices = new List<Advice>();
            List<string> allAroundTypes = new List<string>();

            foreach (object item in Items)
            {
                if (item is Advice)
                {
                    Advice advice = (Advice)item;
                    // Each advice carries the facade's plugin so AdviceInvoker can resolve its
                    // type through that plugin.
                    advice.Plugin = this.Plugin;
                    advices.Add(advice);

                    if (advice.Kind == AdviceKind.Around)
                    {
                        allAroundTypes.Add(advice.TypeFullName);
                    }
                }
            }

            // The count covers the whole facade, not each method: two Around advices on different
            // methods still throw.
            if (allAroundTypes.Count > 1)
            {
                throw new InvalidOperationException(string.Format(
                    "“{0}”只支持一个 Around Advice，现在是 {1} 个：{2}”", TypeFullName, allAroundTypes.Count, String.Join(",", allAroundTypes.ToArray())));
            }
        }

        internal string TypeFullName
        {
            get { return typeFullName; }
        }
        internal string TypeAssemblyName
        {
            get { return typeAssemblyName; }
        }
        internal IList<Advice> Advices
        {
            get { return advices; }
        }
        #endregion
    }
}
