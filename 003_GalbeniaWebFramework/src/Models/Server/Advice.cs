/*
 * XML model of an advice entry: its kind, a method, an implementing type and an optional target
 * name and interface. Assigning the owning plugin resolves Type into a full type name and assembly
 * name relative to that plugin, so Type must already be set before Plugin is assigned.
 */
using System;
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server {
	/// <summary>
	/// 增量资源定义。
	/// </summary>
	public class Advice {

		#region Plugin

		private Plugin plugin;
		private string typeFullName;
		private string typeAssemblyName;


		#region Parse

		/// <summary>
		/// 增量资源类型名称。
		/// </summary>
		public AdviceKind Kind {
			get { return kind; }
			set { kind = value; }
		}
		AdviceKind kind;

		/// <summary>
		/// NotEmpty comes from the XML serialization library and marks the value as required.
		/// </summary>
		[NotEmpty]
		public string Method {
			get { return method; }
			set { method = value; }
		}
		string method;

        [NotEmpty]
        public string Type {
            get { return type; }
            set { type = value; }
        }
        string type;

		#endregion // Parse

		/// <summary>
		/// 插件。
		/// </summary>
		internal Plugin Plugin {
			get { return plugin; }
			set {
				plugin = value;
				// Each assignment re-parses Type, so the resolved names always reflect the latest
				// plugin set.
				DoInit();
			}
		}

		protected virtual void DoInit() {
			// The parsed pair is written to the fields behind TypeFullName and TypeAssemblyName,
			// which stay null until a plugin is assigned.
			ObjectBase.ParseType(this.Plugin, Type, out typeFullName, out typeAssemblyName);
		}

		internal string TypeFullName {
			get { return typeFullName; }
		}

		internal string TypeAssemblyName {
			get { return typeAssemblyName; }
		}

		#endregion // Plugin

		#region Target?

		/// <summary>
		/// 对象名称。
		/// </summary>
		public string TargetName {
			get { return targetName; }
            set { targetName = value; }
		}
        string targetName;

		/// <summary>
		/// 针对的接口。
		/// </summary>
		public string TargetInterface {
            get { return targetInterface; }
            set { targetInterface = value; }
		}
        string targetInterface;

		#endregion // Target?

	}
}
