using System.Collections;
using Galbenia.Common;

namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The <CJSL>Set</CJSL> tag is used to set the value of an
	/// exported value (which is typically a proeprty of a Bean defined
	/// by a UseBean tag)
	/// </summary>
	public class SetTag : Tag
	{
		private string varName;
		private IExpression value;
		private IExpression defaultValue;
		private object target;
		private string property;

		/// <summary>
		/// The name of the variable to assign
		/// </summary>
		public string Var
		{
			get { return varName; }
			set { varName = value; }
		}

		/// <summary>
		/// The value to assign to the variable or property
		/// </summary>
		public IExpression Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// The default value to evaluate if the given value is null
		/// </summary>
		public IExpression DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		/// <summary>
		/// The target for the property assignment
		/// </summary>
		public object Target
		{
			get { return target; }
			set { target = value; }
		}

		/// <summary>
		/// The property attribute is used to specify the property member
		/// of the exported object to set.
		/// </summary>
		public string Property
		{
			get { return property; }
			set { property = value; }
		}
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			// Either var is used alone, or target and property are used together; any other mix is
			// rejected.
			if (varName != null)
			{
				if (target != null || property != null)
				{
					throw new ScriptTagException(
						"The 'target' and 'property' attributes cannot be used in combination with the 'var' attribute");
				}
			}
			else
			{
				if (target == null)
				{
					throw new ScriptTagException(
						"Either a 'var' or a 'target' attribute must be defined for this tag");
				}
				else if (property == null)
				{
					throw new ScriptTagException(
						"The 'target' attribute requires the 'property' attribute");
				}
			}

			object answer = null;
			if (value != null)
			{
				answer = value.Evaluate(context);
				// The default applies when the value is null or an empty string.
				if (defaultValue != null && IsEmpty(answer))
				{
					answer = defaultValue.Evaluate(context);
				}
			}
			else
			{
				// Without a value attribute the tag body text is the assigned value.
				answer = GetBodyText(writer.Indenting);
			}

			if (varName != null)
			{
				context[varName] = answer;
			}
			else
			{
				SetPropertyValue(target, property, answer);
			}
		}

		/// <summary>
		/// 判断值是否为空
		/// </summary>
		/// <param name="value">值</param>
		protected bool IsEmpty(object value)
		{
			if (value == null)
			{
				return true;
			}
			else if (value is string)
			{
				string text = (string)value;
				return text.Length == 0;
			}
			return false;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="target">目标对象</param>
		/// <param name="property">属性名</param>
		/// <param name="value">属性值</param>
		protected void SetPropertyValue(object target, string property, object value)
		{
			if (target is IDictionary)
			{
				IDictionary instance = (IDictionary)target;
				// Assigning through the indexer replaces any existing entry for the same
				// property on a dictionary.
				instance[property] = value;
			}
			else
			{
				ReflectionUtils.SetPropValue(target, property, value);
			}
		}
	}
}
