using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using CarpaClient.vch;
using Xunit;

namespace Tests.Client.Views
{
    /// <summary>
    /// The client's screens load their .gaml views from the server (SilverlightService.GetResourceText),
    /// which reads them under the folder that web/Web.config's galbenia.web section maps CarpaClient to.
    /// Every view that a line of the client names must lie there and parse; each view that a form loads
    /// (GamlReader.LoadForm&lt;T&gt;, also through an action base's property) must hold every control that
    /// the form, its base forms and its actions (through their own Form; an action base's GetControl only)
    /// look up by name or read as the fields of a .xaml view rooted in ControlManager.FlatForm/List, and do
    /// not create and name themselves, and those that a helper to which an action hands its Form looks up on
    /// that parameter (GetControl, also where the helper hands the parameter on; not in a closure), under a
    /// tag that TagLibrary finds for a type assignable to the looked-up type.
    /// (The client's metadata is read, not its types loaded: Mono has no WPF.)
    /// </summary>
    public class ViewTests
    {
        // Names that the framework cannot find, reported and left as they are: a folder "_hh" that no
        // plug-in maps.
        static readonly string[] Unfindable = { "_hh/Tc/BmTypeSelector.gaml", "_hh/Tc/TcBasePage.gaml" };

        // Controls that the client's code looks up as two types that no one element is, left as written:
        // PtypeListForm's menu item btnShowStopped, which BaseUtilsClient.doShowStopped reads as a Button.
        static readonly string[] TwoTypes = { "Base/PtypeList.gaml|btnShowStopped" };

        [Fact]
        public void EveryNamedViewExistsAndHoldsTheControlsThatItsFormsLookUp()
        {
            string root = Path.GetFullPath(Path.Combine(SourceFolder(), "..", "..", ".."));
            string web = Path.Combine(root, "web");
            XElement map = XDocument.Load(Path.Combine(web, "Web.config")).Root.Element("galbenia.web").Element("assemblies")
                .Elements("add").Single(a => (string)a.Attribute("name") == "CarpaClient");
            string folder = Path.GetFullPath(Path.Combine(web, (string)map.Attribute("resourcePath")));
            var problems = new SortedDictionary<string, SortedSet<string>>(StringComparer.Ordinal);
            Action<string, string> fail = (view, what) =>
            {
                if (!problems.ContainsKey(view)) problems[view] = new SortedSet<string>(StringComparer.Ordinal);
                problems[view].Add(what);
            };

            string bin = Path.GetDirectoryName(new Uri(typeof(VchConfig).Assembly.CodeBase).LocalPath);
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(bin);
            var read = new ReaderParameters { AssemblyResolver = resolver };
            using (ModuleDefinition client = ModuleDefinition.ReadModule(Path.Combine(bin, "CarpaClient.dll"), read))
            using (ModuleDefinition framework = ModuleDefinition.ReadModule(Path.Combine(bin, "Galbenia.Windows.dll"), read))
            {
                var types = client.Types.SelectMany(Nested).ToList();
                var names = new HashSet<string>(StringComparer.Ordinal);
                var loads = new Dictionary<string, HashSet<TypeDefinition>>(StringComparer.Ordinal);
                var dynamicLoads = new List<TypeDefinition>();
                var lookups = new Dictionary<TypeDefinition, List<Tuple<string, string, TypeReference, string>>>(); // class: receiver, via, type, name
                var libraries = new List<TypeDefinition>();
                // A helper's lookups on a form that it is handed (a parameter of type Form), the parameters
                // that it hands on, and the helpers to which an action hands its own Form.
                var handedLookups = new Dictionary<ParameterDefinition, List<Tuple<string, string, TypeReference, string>>>();
                var handsOn = new Dictionary<ParameterDefinition, HashSet<ParameterDefinition>>();
                var handsForm = new Dictionary<TypeDefinition, HashSet<ParameterDefinition>>();
                var namesGiven = new Dictionary<MethodDefinition, HashSet<string>>(); // the names that a method gives to controls that it creates (also through a local, or another method's parameter)
                var nameParameters = new Dictionary<MethodDefinition, HashSet<ParameterDefinition>>(); // the parameters that a method gives as a name
                var runs = new Dictionary<TypeDefinition, HashSet<MethodDefinition>>(); // class: its methods and the client's methods that they call
                // The fields that the XAML step declares for the views rooted in ControlManager.FlatForm/List
                // (no InitializeComponent): the form's view gives them its elements of their names.
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                var flatFields = new HashSet<string>(Directory.GetFiles(folder, "*.xaml", SearchOption.AllDirectories).Select(f => XDocument.Load(f).Root)
                    .Where(r => r.Name.LocalName.StartsWith("ControlManager.") && r.Attribute(x + "Class") != null)
                    .SelectMany(r => r.Descendants().Select(e => r.Attribute(x + "Class").Value + "." + ((string)e.Attribute(x + "Name") ?? (string)e.Attribute("Name")))));
                foreach (TypeDefinition t in types)
                    foreach (MethodDefinition m in t.Methods.Where(m => m.HasBody))
                        foreach (Instruction i in m.Body.Instructions)
                        {
                            string s = i.OpCode == OpCodes.Ldstr ? (string)i.Operand : null;
                            if (s != null) foreach (Match n in Regex.Matches(s, @"[~\w/.]*\w\.gaml")) names.Add(n.Value);
                            var field = i.OpCode == OpCodes.Ldfld ? (FieldReference)i.Operand : null;
                            // (not those of Silverlight's own controls, for which no tag is registered: they stay empty)
                            if (field != null && flatFields.Contains(field.DeclaringType.FullName + "." + field.Name) && Receiver(i.Previous) != null
                                && !field.FieldType.Namespace.StartsWith("System.", StringComparison.Ordinal))
                                Add(lookups, Outer(t), Tuple.Create(Receiver(i.Previous), "GetControl", field.FieldType, field.Name));
                            var called = i.Operand as MethodReference;
                            if (called == null || (i.OpCode != OpCodes.Call && i.OpCode != OpCodes.Callvirt)) continue;
                            string arg = i.Previous != null && i.Previous.OpCode == OpCodes.Ldstr ? (string)i.Previous.Operand : null;
                            Add(runs, Outer(t), m);
                            if (called is MethodDefinition) Add(runs, Outer(t), (MethodDefinition)called);
                            if (called.Name == "set_Name" && arg != null) Add(namesGiven, m, arg);
                            else if (called.Name == "set_Name" && Argument(m, i.Previous, "System.String") != null) Add(nameParameters, m, Argument(m, i.Previous, "System.String"));
                            else if (called.Name == "set_Name" && Local(i.Previous, "ldloc") >= 0) // a local that holds one of some strings
                                foreach (Instruction l in m.Body.Instructions.Where(l => l.OpCode == OpCodes.Ldstr && Local(l.Next.OpCode.FlowControl == FlowControl.Branch ? (Instruction)l.Next.Operand : l.Next, "stloc") == Local(i.Previous, "ldloc")))
                                    Add(namesGiven, m, (string)l.Operand);
                            var generic = called as GenericInstanceMethod;
                            string declaring = called.DeclaringType.FullName;
                            if (declaring == "Galbenia.Windows.Gaml.GamlReader" && called.Name == "LoadForm")
                            {
                                TypeDefinition form = generic.GenericArguments[0].Resolve();
                                if (arg == null) dynamicLoads.Add(Outer(t));
                                else if (form != null) Add(loads, arg, form);
                            }
                            else if (declaring == "Galbenia.Windows.Controls.Form" && (called.Name == "GetControl" || called.Name == "FindControl") && arg != null)
                            {
                                Instruction r = i.Previous.Previous;
                                if (r != null && r.OpCode == OpCodes.Box) r = r.Previous; // Form of a generic base
                                string receiver = Receiver(r);
                                TypeReference type = generic == null || generic.GenericArguments[0].FullName == "System.Object" ? null : generic.GenericArguments[0];
                                if (receiver != null) Add(lookups, Outer(t), Tuple.Create(receiver, called.Name, type, arg));
                                ParameterDefinition handed = r == null ? null : Argument(m, r);
                                if (handed != null && called.Name == "GetControl") Add(handedLookups, handed, Tuple.Create("form", called.Name, type, arg));
                            }
                            else if (called.DeclaringType.Scope == client && (called = called.Resolve()) != null)
                                foreach (ParameterDefinition p in called.Parameters.Where(p => p.ParameterType.FullName == "Galbenia.Windows.Controls.Form"))
                                {
                                    Instruction producer = Producer(i, called.Parameters.Count - 1 - p.Index);
                                    if (producer == null) continue;
                                    if (producer.Operand is MethodReference && ((MethodReference)producer.Operand).Name == "get_Form" && Receiver(producer.Previous) == "this") Add(handsForm, Outer(t), p);
                                    else if (Argument(m, producer) != null) Add(handsOn, Argument(m, producer), p);
                                }
                            else if (declaring == "Galbenia.Windows.Gaml.TagLibrary" && called.Name == "Register" && i.Previous != null && i.Previous.OpCode == OpCodes.Newobj)
                                libraries.Add(((MethodReference)i.Previous.Operand).DeclaringType.Resolve());
                        }

                // The names that a method passes to another that gives that parameter as a control's name.
                foreach (MethodDefinition m in types.SelectMany(t => t.Methods).Where(m => m.HasBody))
                    foreach (Instruction i in m.Body.Instructions.Where(i => i.Operand is MethodReference && ((MethodReference)i.Operand).DeclaringType.Scope == client))
                    {
                        MethodDefinition called = ((MethodReference)i.Operand).Resolve();
                        foreach (ParameterDefinition p in called != null && nameParameters.ContainsKey(called) ? nameParameters[called] : new HashSet<ParameterDefinition>())
                        {
                            Instruction producer = Producer(i, called.Parameters.Count - 1 - p.Index);
                            if (producer != null && producer.OpCode == OpCodes.Ldstr) Add(namesGiven, m, (string)producer.Operand);
                        }
                    }

                // The views that an action base loads through a property: each concrete action names its own.
                var literal = new HashSet<string>(loads.Keys);
                foreach (TypeDefinition a in types.Where(a => !a.IsAbstract && dynamicLoads.Any(d => Bases(a).Contains(d))))
                    foreach (TypeDefinition b in Bases(a).Where(b => b.Module == client))
                        foreach (MethodDefinition m in b.Methods.Where(m => m.HasBody))
                            foreach (Instruction i in m.Body.Instructions)
                            {
                                string s = i.OpCode == OpCodes.Ldstr ? (string)i.Operand : "";
                                if (s.EndsWith(".gaml") && s.Contains("/") && !s.StartsWith("~") && !literal.Contains(s) && FormOf(a) != null) Add(loads, s, FormOf(a));
                            }

                // Tags: the framework's namespaces (TagLibrary.FindFrameworkType), then each registered library's prefix:
                // the type that it registers under the name, else the type of that name in the library's namespace, else
                // a public type of that name in its assembly (TagLibrary.FindOwnType).
                MethodDefinition findFramework = framework.GetType("Galbenia.Windows.Gaml.TagLibrary").Methods.Single(m => m.Name == "FindFrameworkType");
                var frameworkNamespaces = findFramework.Body.Instructions.Where(i => i.OpCode == OpCodes.Ldstr).Select(i => (string)i.Operand).ToList();
                var prefixed = new Dictionary<string, TypeDefinition>(StringComparer.Ordinal);
                var libraryOf = new Dictionary<string, TypeDefinition>(StringComparer.Ordinal);
                foreach (TypeDefinition library in libraries)
                {
                    var body = library.Methods.Single(m => m.IsConstructor && !m.IsStatic).Body.Instructions;
                    string prefix = (string)body.First(i => i.OpCode == OpCodes.Ldstr).Operand;
                    libraryOf[prefix] = library;
                    foreach (Instruction i in body.Where(i => i.Operand is MethodReference && ((MethodReference)i.Operand).Name == "RegisterTag"))
                    {
                        Instruction tag = i.Previous.Previous; // ldtoken T (then GetTypeFromHandle), or ldstr name (then the TagInfo: found by name)
                        if (tag.OpCode == OpCodes.Ldtoken) prefixed[prefix + ":" + ((TypeReference)tag.Operand).Name] = ((TypeReference)tag.Operand).Resolve();
                    }
                }
                Func<XElement, TypeDefinition> typeOfTag = e =>
                {
                    string prefix = e.GetPrefixOfNamespace(e.Name.Namespace), name = e.Name.LocalName;
                    TypeDefinition found, library;
                    if (!string.IsNullOrEmpty(prefix))
                        return prefixed.TryGetValue(prefix + ":" + name, out found) ? found : !libraryOf.TryGetValue(prefix, out library) ? null
                            : library.Module.GetType(library.Namespace + "." + name) ?? library.Module.Types.FirstOrDefault(x => x.IsPublic && x.Name == name);
                    return frameworkNamespaces.Select(ns => framework.GetType(ns + name)).FirstOrDefault(x => x != null && !x.IsAbstract);
                };

                // Every name: "~/Folder/Page.gaml" and "Folder/Page.gaml" at that path; a bare name (durl,
                // url parameters) as the file name of some view, unless a form loads it at the top.
                var files = new HashSet<string>(Directory.GetFiles(folder, "*.gaml", SearchOption.AllDirectories).Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);
                foreach (string name in names.Where(n => !Unfindable.Contains(n)))
                {
                    string path = name.StartsWith("~/") ? name.Substring(2) : name;
                    if (path.StartsWith("CarpaClient/", StringComparison.OrdinalIgnoreCase)) path = path.Substring("CarpaClient/".Length);
                    if (path.Contains("/") || loads.ContainsKey(path) ? !File.Exists(Path.Combine(folder, path)) : !files.Contains(path))
                        fail(path, "no such view");
                }

                // Each loaded view holds its forms' controls, but for those that the class (its bases, the client's methods
                // that they call) creates and names itself: a view's element of that name would hide it from FindControl.
                Func<TypeDefinition, HashSet<string>> made = c => new HashSet<string>(Bases(c).Where(runs.ContainsKey).SelectMany(b => runs[b])
                    .Where(namesGiven.ContainsKey).SelectMany(m => namesGiven[m]), StringComparer.Ordinal);
                var actionsOf = types.Where(a => !a.IsAbstract).GroupBy(FormOf).Where(g => g.Key != null).ToDictionary(g => g.Key, g => g.ToList());
                foreach (var load in loads)
                {
                    string file = Path.Combine(folder, load.Key);
                    if (!File.Exists(file)) continue;
                    XDocument view;
                    try { view = XDocument.Load(file); }
                    catch (System.Xml.XmlException e) { fail(load.Key, e.Message); continue; }
                    var elements = view.Root.Descendants().Where(e => e.Attribute("Name") != null).GroupBy(e => (string)e.Attribute("Name")).ToDictionary(g => g.Key, g => g.First());
                    foreach (TypeDefinition form in load.Value)
                    {
                        var looked = new List<Tuple<string, string, TypeReference, string>>();
                        HashSet<string> creates = made(form);
                        foreach (TypeDefinition b in Bases(form).Where(b => b.Module == client && lookups.ContainsKey(b)))
                            looked.AddRange(lookups[b].Where(l => l.Item1 == "this" && !creates.Contains(l.Item4)));
                        List<TypeDefinition> actions;
                        foreach (TypeDefinition a in actionsOf.TryGetValue(form, out actions) ? actions : new List<TypeDefinition>())
                        {
                            creates = made(a);
                            foreach (TypeDefinition b in Bases(a).Where(lookups.ContainsKey))
                                looked.AddRange(lookups[b].Where(l => l.Item1 == "form" && (b == a || l.Item2 == "GetControl") && !creates.Contains(l.Item4)));
                            var handed = new HashSet<ParameterDefinition>();
                            var next = new Stack<ParameterDefinition>(Bases(a).Where(handsForm.ContainsKey).SelectMany(b => handsForm[b]));
                            while (next.Count > 0)
                            {
                                ParameterDefinition p = next.Pop();
                                HashSet<ParameterDefinition> on;
                                if (!handed.Add(p)) continue;
                                if (handedLookups.ContainsKey(p)) looked.AddRange(handedLookups[p].Where(l => !creates.Contains(l.Item4)));
                                if (handsOn.TryGetValue(p, out on)) foreach (ParameterDefinition q in on) next.Push(q);
                            }
                        }
                        foreach (var l in looked)
                        {
                            XElement element;
                            string type = l.Item3 == null ? "object" : l.Item3.Namespace.StartsWith("System.") ? l.Item3.FullName : l.Item3.Name;
                            if (!elements.TryGetValue(l.Item4, out element)) { fail(load.Key, string.Format("no {0} \"{1}\" ({2})", type, l.Item4, form.Name)); continue; }
                            TypeDefinition tag = typeOfTag(element);
                            if (tag == null) fail(load.Key, string.Format("\"{0}\": no registered tag {1}", l.Item4, element.Name.LocalName));
                            else if (l.Item3 != null && !TwoTypes.Contains(load.Key + "|" + l.Item4) && !Bases(tag).Any(b => b.FullName == l.Item3.FullName || b.Interfaces.Any(x => x.InterfaceType.FullName == l.Item3.FullName)))
                                fail(load.Key, string.Format("\"{0}\": {1} is no {2} ({3})", l.Item4, tag.Name, type, form.Name));
                        }
                    }
                }
            }
            Assert.True(problems.Count == 0, problems.Count + " views:\n" + string.Join("\n", problems.Select(p => p.Key + ": " + string.Join("; ", p.Value))));
        }

        static void Add<TKey, TValue, TList>(Dictionary<TKey, TList> map, TKey key, TValue value) where TList : ICollection<TValue>, new()
        {
            TList list;
            if (!map.TryGetValue(key, out list)) map[key] = list = new TList();
            list.Add(value);
        }

        // "this" for the class itself (also from a closure), "form" for its own Form (not another action's).
        static string Receiver(Instruction r)
        {
            return r == null ? null : r.OpCode == OpCodes.Ldarg_0 || (r.OpCode == OpCodes.Ldfld && ((FieldReference)r.Operand).Name == "<>4__this") ? "this"
                : r.Operand is MethodReference && ((MethodReference)r.Operand).Name == "get_Form" && Receiver(r.Previous) == "this" ? "form" : null;
        }

        // The parameter of the type (Form) that the instruction loads, if it loads one.
        static ParameterDefinition Argument(MethodDefinition m, Instruction load, string type = "Galbenia.Windows.Controls.Form")
        {
            int n = load.OpCode == OpCodes.Ldarg_0 ? 0 : load.OpCode == OpCodes.Ldarg_1 ? 1 : load.OpCode == OpCodes.Ldarg_2 ? 2 : load.OpCode == OpCodes.Ldarg_3 ? 3 : -1;
            ParameterDefinition p = load.Operand as ParameterDefinition;
            if (p == null && n >= 0) p = m.HasThis ? (n == 0 ? null : m.Parameters[n - 1]) : m.Parameters[n];
            return p != null && p.Index >= 0 && p.ParameterType.FullName == type ? p : null;
        }

        // The local that the instruction loads or stores (op "ldloc" or "stloc"), else -1.
        static int Local(Instruction i, string op)
        {
            return !i.OpCode.Name.StartsWith(op) ? -1 : i.Operand is VariableDefinition ? ((VariableDefinition)i.Operand).Index : int.Parse(i.OpCode.Name.Substring(6));
        }

        // The instruction that pushed the value lying fromTop places below the top of the stack before
        // the call; none where the arguments hold a branch.
        static Instruction Producer(Instruction call, int fromTop)
        {
            for (Instruction i = call.Previous; i != null; i = i.Previous)
            {
                var called = i.Operand as MethodReference;
                if (i.Operand is Instruction || i.Operand is Instruction[] || called == null && (i.OpCode.StackBehaviourPush == StackBehaviour.Varpush || i.OpCode.StackBehaviourPop == StackBehaviour.Varpop)) return null;
                int push = i.OpCode.StackBehaviourPush == StackBehaviour.Push0 ? 0 : i.OpCode.StackBehaviourPush == StackBehaviour.Push1_push1 ? 2
                    : i.OpCode.StackBehaviourPush == StackBehaviour.Varpush && called.ReturnType.FullName == "System.Void" ? 0 : 1;
                if (fromTop < push) return i;
                int pop = i.OpCode.StackBehaviourPop == StackBehaviour.Pop0 ? 0 : i.OpCode.StackBehaviourPop == StackBehaviour.Varpop
                    ? called.Parameters.Count + (called.HasThis && i.OpCode != OpCodes.Newobj ? 1 : 0)
                    : i.OpCode.StackBehaviourPop.ToString().Split('_').Length;
                fromTop += pop - push;
            }
            return null;
        }

        static IEnumerable<TypeDefinition> Nested(TypeDefinition t)
        {
            return new[] { t }.Concat(t.NestedTypes.SelectMany(Nested));
        }

        static TypeDefinition Outer(TypeDefinition t)
        {
            return t.DeclaringType == null ? t : Outer(t.DeclaringType);
        }

        // The type and its bases, as far as they resolve.
        static List<TypeDefinition> Bases(TypeDefinition t)
        {
            var list = new List<TypeDefinition>();
            for (; t != null && !list.Contains(t); )
            {
                list.Add(t);
                try { t = t.BaseType == null ? null : t.BaseType.Resolve(); }
                catch (AssemblyResolutionException) { t = null; }
            }
            return list;
        }

        // An action's form: the one its CreateForm loads, else the first form among its bases' type arguments.
        static TypeDefinition FormOf(TypeDefinition action)
        {
            var bases = Bases(action);
            if (!bases.Any(b => b.FullName.StartsWith("Galbenia.Windows.Controls.PageAction"))) return null;
            foreach (TypeDefinition b in bases)
            {
                MethodDefinition create = b.Methods.FirstOrDefault(m => m.Name == "CreateForm" && m.HasBody);
                var load = create == null ? null : create.Body.Instructions.FirstOrDefault(i => i.Operand is GenericInstanceMethod && ((MethodReference)i.Operand).Name == "LoadForm" && i.Previous.OpCode == OpCodes.Ldstr);
                if (load != null) return ((GenericInstanceMethod)load.Operand).GenericArguments[0].Resolve();
            }
            foreach (TypeDefinition b in bases)
            {
                var generic = b.BaseType as GenericInstanceType;
                if (generic == null) continue;
                foreach (TypeReference argument in generic.GenericArguments)
                {
                    TypeDefinition d = argument.IsGenericParameter ? null : argument.Resolve();
                    if (d != null && Bases(d).Any(x => x.FullName == "Galbenia.Windows.Controls.Form")) return d;
                }
            }
            return null;
        }

        static string SourceFolder([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(file);
        }
    }
}
