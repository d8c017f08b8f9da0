using System;
using System.Collections.Generic;
using Galbenia.Web.Script.Internal;

namespace Galbenia.Web.Script.Core
{
    /// <summary>
    /// The &lt;Galbenia:For&gt; tag: runs its body for Var = Begin, Begin + Step, ... up to End.
    /// </summary>
    public class ForTag : CustomForTag
    {
        public override void DoTag(HtmlTextWriter writer)
        {
            if (step <= 0) throw new ScriptTagException("Step 必须大于 0");
            if (end == int.MaxValue) throw new MissingAttributeException("End");
            try
            {
                for (int i = begin, count = 0; i <= end; i += step, count++)
                {
                    if (var != null) context[var] = i;
                    if (indexVar != null) context[indexVar] = count;
                    InvokeBody(writer);
                }
            }
            catch (BreakException)
            {
                // ends the loop
            }
        }
    }

    /// <summary>
    /// The &lt;Run&gt; tag: calls Method of Target (the page's controller when none is given)
    /// with the values of its Args (comma separated expressions), and keeps the result in Var.
    /// </summary>
    public class RunTag : Tag
    {
        public object Target { get; set; }
        public string Method { get; set; }
        public string Var { get; set; }
        public IExpression Args { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            if (String.IsNullOrEmpty(Method)) throw new MissingAttributeException("Method");
            object target = Target ?? context.PageInfo.Controller;
            if (target == null) throw new MissingAttributeException("Target");
            List<object> args = new List<object>();
            if (Args != null)
            {
                object value = Args.Evaluate(context);
                if (value is object[]) args.AddRange((object[])value);
                else if (value != null) args.Add(value);
            }
            object result = ExpressionFactory.Call(target, Method, args.ToArray());
            if (Var != null) context[Var] = result;
        }
    }

    /// <summary>
    /// The &lt;Galbenia:MakeSkin&gt; tag: makes its body the style sheet of a skin. The text is
    /// kept in the context under Var (default "skinCss") for the page to write or save.
    /// </summary>
    public class MakeSkin : Tag
    {
        public string Var { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            context[Var ?? "skinCss"] = GetBodyText(writer.Indenting);
        }
    }
}
