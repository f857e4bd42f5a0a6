// Stand-in of the Windows Phone platform (Silverlight): the XAML loader behind Application.LoadComponent and
// XamlReader.Load (elements, names, events, attached and property elements, markup extensions, resources,
// templates kept as XML) and the phone theme's resource keys as plain values.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message, Exception inner = null) : base(message, inner) { }
    }

    public static class XamlReader
    {
        public static object Load(string xaml) { return XamlLoader.Load(xaml); }
    }

    public static class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] Defaults = { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", "http://schemas.microsoft.com/client/2007" };
        static readonly string[] Ignored = { "http://schemas.microsoft.com/expression/blend/2008", "http://schemas.openxmlformats.org/markup-compatibility/2006" };
        static readonly string[] DefaultNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Documents",
            "System.Windows.Media", "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Shapes", "System.Windows.Input", "System.Windows.Data" };
        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        // The XAML of a template and where it was written (for resources and event handlers).
        internal sealed class TemplateSource
        {
            internal XElement Xml;
            internal object Component;
            internal List<object> Scopes;
        }

        sealed class Ctx
        {
            internal object Component;
            internal NameScope Scope = new NameScope();
            internal List<object> Outer = new List<object>();
            internal List<object> Stack = new List<object>();
            internal DependencyObject TemplatedParent;
            internal List<BindingExpression> Pending = new List<BindingExpression>();
        }

        public static void LoadComponent(object component, string xaml)
        {
            var ctx = new Ctx { Component = component };
            if (component is DependencyObject d) d.Scope = ctx.Scope;
            Finish(ctx, Build(ctx, Parse(xaml), component));
        }

        public static object Load(string xaml)
        {
            var ctx = new Ctx();
            object root = Build(ctx, Parse(xaml), null);
            if (root is DependencyObject d) d.Scope = ctx.Scope;
            return Finish(ctx, root);
        }

        internal static DependencyObject BuildTemplate(TemplateSource src, DependencyObject templatedParent)
        {
            var ctx = new Ctx { Component = src.Component, Outer = src.Scopes, TemplatedParent = templatedParent };
            var root = Build(ctx, src.Xml, null) as DependencyObject;
            if (root != null) root.Scope = ctx.Scope;
            return (DependencyObject)Finish(ctx, root);
        }

        static object Finish(Ctx ctx, object root)
        {
            foreach (var b in ctx.Pending) if (b.Target.Bindings != null && b.Target.Bindings.ContainsValue(b)) b.Refresh();
            return root;
        }

        static XElement Parse(string xaml)
        {
            try { return XDocument.Parse(xaml).Root; }
            catch (Exception e) { throw new XamlParseException("XAML is not well formed: " + e.Message, e); }
        }

        // ---- types ----
        static Type ResolveType(string ns, string name)
        {
            string key = ns + "|" + name;
            Type t;
            lock (Types)
                if (Types.TryGetValue(key, out t)) return t;
            if (Defaults.Contains(ns))
                t = DefaultNamespaces.Select(n => typeof(UIElement).Assembly.GetType(n + "." + name)).FirstOrDefault(x => x != null);
            else
            {
                string clr = ns == "http://schemas.microsoft.com/expression/2010/interactivity" ? "System.Windows.Interactivity"
                    : ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : null;
                if (clr != null)
                    foreach (Assembly a in new[] { typeof(UIElement).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
                    {
                        try { t = a.GetType(clr + "." + name); } catch { t = null; }
                        if (t != null) break;
                    }
            }
            if (t == null) throw new XamlParseException("Unknown XAML type " + name + " in " + ns);
            lock (Types) Types[key] = t;
            return t;
        }

        static Type TypeOf(XElement scope, string qname)
        {
            int c = qname.IndexOf(':');
            XNamespace ns = c < 0 ? scope.GetDefaultNamespace() : scope.GetNamespaceOfPrefix(qname.Substring(0, c));
            return ResolveType(ns?.NamespaceName ?? "", qname.Substring(c + 1));
        }

        static MemberInfo Member(Type t, string name)
        {
            return (MemberInfo)t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault() ?? t.GetEvent(name);
        }

        static int Depth(Type t) { int n = 0; for (; t != null; t = t.BaseType) n++; return n; }

        static string ContentName(Type t)
        {
            var a = (ContentPropertyAttribute)Attribute.GetCustomAttribute(t, typeof(ContentPropertyAttribute), true);
            if (a != null) return a.Name;
            return new[] { "Content", "Children", "Items", "Child", "Buttons" }.FirstOrDefault(n => t.GetProperty(n) != null);
        }

        // ---- elements ----
        static object Build(Ctx ctx, XElement e, object instance)
        {
            Type type = instance?.GetType() ?? ResolveType(e.Name.NamespaceName, e.Name.LocalName);
            object o = instance;
            if (o == null)
            {
                if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal))
                    return FromString(Text(e.Value), type, e);
                try { o = Activator.CreateInstance(type, true); }
                catch (TargetInvocationException x) { throw new XamlParseException("Creating " + type.Name + " failed: " + x.InnerException.Message, x.InnerException); }
            }
            if (o is FrameworkTemplate ft)
            {
                foreach (XAttribute a in e.Attributes()) if (Plain(a)) SetMember(ctx, o, e, a.Name.LocalName, a.Value);
                ft.Source = new TemplateSource { Xml = e.Elements().FirstOrDefault(x => !x.Name.LocalName.Contains(".")), Component = ctx.Component, Scopes = Scopes(ctx) };
                return o;
            }
            ctx.Stack.Add(o);
            string name = (string)e.Attribute(XName.Get("Name", X)) ?? (string)e.Attribute("Name");
            if (name != null)
            {
                ctx.Scope.Register(name, o);
                if (o.GetType().GetProperty("Name") is PropertyInfo np && np.PropertyType == typeof(string) && np.CanWrite) np.SetValue(o, name, null);
            }
            // Resources come first so that the element's own attributes can use them.
            foreach (XElement c in e.Elements().Where(c => c.Name.LocalName.EndsWith(".Resources")).ToList()) PropertyElement(ctx, o, e, c);
            if (o is Setter st) BuildSetter(ctx, st, e);
            else
                foreach (XAttribute a in e.Attributes())
                    if (Plain(a) && a.Name.LocalName != "Name") SetAttribute(ctx, o, e, a);
            var content = new List<object>();
            foreach (XNode n in e.Nodes())
            {
                if (n is XElement c)
                {
                    if (c.Name.LocalName.Contains(".")) { if (!c.Name.LocalName.EndsWith(".Resources")) PropertyElement(ctx, o, e, c); }
                    else content.Add(Build(ctx, c, null));
                }
                else if (n is XText t && t.Value.Trim().Length > 0) content.Add(t.Value);
            }
            if (content.Count > 0) SetContent(ctx, o, e, content);
            if (o is ContentPresenter cp && ctx.TemplatedParent is ContentControl && e.Attribute("Content") == null)
            {
                BindingExpression.Attach(cp, ContentPresenter.ContentProperty, new Binding("Content") { Source = ctx.TemplatedParent });
                BindingExpression.Attach(cp, ContentPresenter.ContentTemplateProperty, new Binding("ContentTemplate") { Source = ctx.TemplatedParent });
            }
            ctx.Stack.RemoveAt(ctx.Stack.Count - 1);
            return o;
        }

        static bool Plain(XAttribute a)
        {
            string ns = a.Name.NamespaceName;
            return !a.IsNamespaceDeclaration && ns != X && !Ignored.Contains(ns) && !(ns == "" && a.Name.LocalName == "Ignorable");
        }

        static string Text(string s) { return Regex.Replace(s, @"\s+", " ").Trim(); }

        static List<object> Scopes(Ctx ctx)
        {
            var l = new List<object>();
            for (int i = ctx.Stack.Count - 1; i >= 0; i--) l.Add(ctx.Stack[i]);
            l.AddRange(ctx.Outer);
            return l;
        }

        static void SetAttribute(Ctx ctx, object o, XElement e, XAttribute a)
        {
            string n = a.Name.LocalName;
            int dot = n.IndexOf('.');
            if (dot > 0)
            {
                string prefix = a.Name.NamespaceName == "" ? "" : e.GetPrefixOfNamespace(a.Name.Namespace) + ":";
                SetAttached(ctx, o, e, TypeOf(e, prefix + n.Substring(0, dot)), n.Substring(dot + 1), a.Value);
            }
            else SetMember(ctx, o, e, n, a.Value);
        }

        static void SetMember(Ctx ctx, object o, XElement e, string name, string text)
        {
            Type t = o.GetType();
            MemberInfo m = Member(t, name);
            if (m is EventInfo ev) { Hook(ctx, o, ev, text); return; }
            var p = m as PropertyInfo;
            DependencyProperty dp = o is DependencyObject ? DependencyProperty.Find(t, name) : null;
            if (p == null && dp == null)
            {
                if (o is Style || o is FrameworkTemplate || o is ResourceDictionary) return;
                throw new XamlParseException("Unknown member " + name + " on " + t.Name);
            }
            Assign(ctx, o, e, p, dp, p?.PropertyType ?? dp.PropertyType, Value(ctx, e, text, p?.PropertyType ?? dp.PropertyType), name);
        }

        static void Assign(Ctx ctx, object o, XElement e, PropertyInfo p, DependencyProperty dp, Type type, object v, string name)
        {
            if (v is Binding b)
            {
                if (dp == null) throw new XamlParseException("Binding needs a dependency property: " + name + " on " + o.GetType().Name);
                var x = BindingExpression.Attach((DependencyObject)o, dp, b);
                if (b.ElementName != null) ctx.Pending.Add(x);
                return;
            }
            if (v == Skip) return;
            if (v != null && !type.IsInstanceOfType(v)) v = ConvertValue(v, type);
            if (p != null && p.GetSetMethod(true) != null) p.SetValue(o, v, null);
            else if (dp != null) ((DependencyObject)o).SetValue(dp, v);
            else throw new XamlParseException("Read-only member " + name + " on " + o.GetType().Name);
        }

        static readonly object Skip = new object();

        static void SetAttached(Ctx ctx, object o, XElement e, Type owner, string name, object raw)
        {
            if (owner.IsInstanceOfType(o) && Member(owner, name) != null)
            {
                if (raw is string s) SetMember(ctx, o, e, name, s);
                else Assign(ctx, o, e, (PropertyInfo)Member(owner, name), DependencyProperty.Find(o.GetType(), name), ((PropertyInfo)Member(owner, name)).PropertyType, raw, name);
                return;
            }
            MethodInfo set = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(mi => mi.Name == "Set" + name && mi.GetParameters().Length == 2);
            DependencyProperty dp = DependencyProperty.Find(owner, name);
            Type type = set?.GetParameters()[1].ParameterType ?? dp?.PropertyType;
            if (type == null) throw new XamlParseException("Unknown attached property " + owner.Name + "." + name);
            object v = raw is string str ? Value(ctx, e, str, type) : raw;
            if (v == Skip) return;
            if (v is Binding || set == null) { Assign(ctx, o, e, null, dp, type, v, name); return; }
            if (v != null && !type.IsInstanceOfType(v)) v = ConvertValue(v, type);
            set.Invoke(null, new[] { o, v });
        }

        static void Hook(Ctx ctx, object o, EventInfo ev, string handler)
        {
            if (ctx.Component == null) return;
            MethodInfo mi = null;
            for (Type t = ctx.Component.GetType(); t != null && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == handler);
            if (mi == null) throw new XamlParseException("Event handler " + handler + " not found on " + ctx.Component.GetType().Name);
            ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, ctx.Component, mi));
        }

        static void BuildSetter(Ctx ctx, Setter st, XElement e)
        {
            string prop = (string)e.Attribute("Property");
            Type target = ctx.Stack.OfType<Style>().LastOrDefault()?.TargetType;
            int dot = prop.IndexOf('.');
            if (dot > 0) { target = TypeOf(e, prop.Substring(0, dot)); prop = prop.Substring(dot + 1); }
            st.Property = target == null ? null : DependencyProperty.Find(target, prop);
            if (st.Property == null) throw new XamlParseException("Unknown setter property " + prop + " on " + target?.Name);
            var value = e.Attribute("Value");
            if (value != null) st.Value = Value(ctx, e, value.Value, st.Property.PropertyType);
        }

        static void PropertyElement(Ctx ctx, object o, XElement parent, XElement pe)
        {
            string n = pe.Name.LocalName;
            int dot = n.IndexOf('.');
            Type owner = ResolveType(pe.Name.NamespaceName, n.Substring(0, dot));
            string name = n.Substring(dot + 1);
            bool attached = !(owner.IsInstanceOfType(o) && Member(owner, name) != null);
            object existing = null;
            if (o is Setter) { }
            else if (attached) existing = owner.GetMethod("Get" + name, BindingFlags.Public | BindingFlags.Static)?.Invoke(null, new[] { o });
            else if (Member(o.GetType(), name) is PropertyInfo ep && ep.CanRead) existing = ep.GetValue(o, null);
            // Collections get the children added one by one (so that resources can use the ones before them).
            if (existing is IList || existing is ResourceDictionary)
            {
                foreach (XNode x in pe.Nodes())
                    if (x is XElement c) AddOne(existing, c, Build(ctx, c, null));
                return;
            }
            object item = null;
            foreach (XNode x in pe.Nodes())
                if (x is XElement c) item = Build(ctx, c, null);
                else if (x is XText t && t.Value.Trim().Length > 0) item = Text(t.Value);
            if (o is Setter st && name == "Value") st.Value = item;
            else if (attached) SetAttached(ctx, o, parent, owner, name, item);
            else
            {
                var p = Member(o.GetType(), name) as PropertyInfo;
                DependencyProperty dp = o is DependencyObject ? DependencyProperty.Find(o.GetType(), name) : null;
                if (p == null && dp == null) throw new XamlParseException("Unknown member " + name + " on " + o.GetType().Name);
                Assign(ctx, o, parent, p, dp, p?.PropertyType ?? dp.PropertyType, item, name);
            }
        }

        static void AddOne(object collection, XElement src, object item)
        {
            if (collection is ResourceDictionary rd)
            {
                object key = (string)src?.Attribute(XName.Get("Key", X)) ?? (string)src?.Attribute(XName.Get("Name", X));
                if (key == null && item is Style s) key = s.TargetType;
                if (key == null && item is DataTemplate dt) key = dt.DataType;
                if (key == null && item is ResourceDictionary m) rd.MergedDictionaries.Add(m);
                else if (key == null) throw new XamlParseException("Resource without x:Key: " + item.GetType().Name);
                else rd[key] = item;
            }
            else if (collection is IList l && item != null && item.GetType() == collection.GetType()) foreach (object x in (IList)item) l.Add(x);
            else if (collection is IList l2) l2.Add(item is string str && l2 is InlineCollection ? new Run { Text = str } : item);
        }

        static void AddAll(object collection, XElement scope, List<object> items)
        {
            var sources = scope.Nodes().Where(x => x is XElement c && !c.Name.LocalName.Contains(".") || x is XText t && t.Value.Trim().Length > 0).ToList();
            for (int i = 0; i < items.Count; i++) AddOne(collection, sources.Count > i ? sources[i] as XElement : null, items[i]);
        }

        static void SetContent(Ctx ctx, object o, XElement e, List<object> content)
        {
            if (o is ResourceDictionary || o is IList) { AddAll(o, e, content); return; }
            string name = ContentName(o.GetType());
            if (name == null) throw new XamlParseException(o.GetType().Name + " has no content property");
            var p = (PropertyInfo)Member(o.GetType(), name);
            object existing = p.CanRead ? p.GetValue(o, null) : null;
            if (existing is IList || existing is ResourceDictionary)
            {
                if (existing is InlineCollection)
                    for (int i = 0; i < content.Count; i++)
                        if (content[i] is string s)
                        {
                            s = Regex.Replace(s, @"\s+", " ");
                            content[i] = i == 0 ? (i == content.Count - 1 ? s.Trim() : s.TrimStart()) : i == content.Count - 1 ? s.TrimEnd() : s;
                        }
                AddAll(existing, e, content);
                return;
            }
            if (content.Count > 1) throw new XamlParseException(o.GetType().Name + " takes one child");
            object v = content[0] is string str ? Text(str) : content[0];
            Assign(ctx, o, e, p, o is DependencyObject ? DependencyProperty.Find(o.GetType(), name) : null, p.PropertyType, v, name);
        }

        // ---- attribute values and markup extensions ----
        static object Value(Ctx ctx, XElement e, string text, Type type)
        {
            if (text.StartsWith("{}")) return FromString(text.Substring(2), type, e);
            if (text.StartsWith("{")) return Extension(ctx, e, text, type);
            return FromString(text, type, e);
        }

        static object Extension(Ctx ctx, XElement e, string text, Type type)
        {
            int pos = 1;
            string kind = ReadToken(text, ref pos, " }").Trim();
            var args = new List<KeyValuePair<string, string>>();
            while (pos < text.Length && text[pos] != '}')
            {
                if (text[pos] == ',' || text[pos] == ' ') { pos++; continue; }
                string part = ReadToken(text, ref pos, ",}");
                int eq = IndexOfTopLevel(part, '=');
                args.Add(eq < 0 ? new KeyValuePair<string, string>(null, part.Trim()) : new KeyValuePair<string, string>(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim()));
            }
            string first = args.Where(a => a.Key == null).Select(a => a.Value).FirstOrDefault();
            switch (kind)
            {
                case "StaticResource":
                    return FindResource(ctx, first) ?? throw new XamlParseException("Resource not found: " + first);
                case "x:Null": return null;
                case "x:Type": return TypeOf(e, first);
                case "TemplateBinding":
                    if (ctx.TemplatedParent == null) return Skip;
                    return new Binding(first) { Source = ctx.TemplatedParent };
                case "RelativeSource":
                    return new RelativeSource((RelativeSourceMode)Enum.Parse(typeof(RelativeSourceMode), first));
                case "Binding":
                    var b = new Binding(first ?? "");
                    foreach (var a in args.Where(x => x.Key != null))
                    {
                        PropertyInfo p = typeof(Binding).GetProperty(a.Key);
                        if (p == null) throw new XamlParseException("Unknown Binding member " + a.Key);
                        object v = a.Value.StartsWith("{") ? Extension(ctx, e, a.Value, p.PropertyType) : FromString(Unquote(a.Value), p.PropertyType, e);
                        p.SetValue(b, v is string s && p.PropertyType == typeof(PropertyPath) ? new PropertyPath(s) : v, null);
                    }
                    return b;
            }
            throw new XamlParseException("Unknown markup extension " + kind);
        }

        static string Unquote(string s) { return s.Length > 1 && s[0] == '\'' && s[s.Length - 1] == '\'' ? s.Substring(1, s.Length - 2) : s; }

        static int IndexOfTopLevel(string s, char c)
        {
            int depth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '{') depth++;
                else if (s[i] == '}') depth--;
                else if (s[i] == c && depth == 0) return i;
            }
            return -1;
        }

        static string ReadToken(string s, ref int pos, string stops)
        {
            var sb = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            for (; pos < s.Length; pos++)
            {
                char c = s[pos];
                if (c == '\'' && depth == 0) quoted = !quoted;
                else if (!quoted && c == '{') depth++;
                else if (!quoted && c == '}' && depth > 0) depth--;
                else if (!quoted && depth == 0 && stops.IndexOf(c) >= 0) break;
                sb.Append(c);
            }
            return sb.ToString();
        }

        static object FindResource(Ctx ctx, string key)
        {
            object v;
            foreach (object o in Scopes(ctx))
            {
                if (Lookup(o, key, out v)) return v;
                if (o is DependencyObject d && !ctx.Stack.Contains(o))
                    for (DependencyObject p = d.ParentNode; p != null; p = p.ParentNode)
                        if (Lookup(p, key, out v)) return v;
            }
            if (ctx.Stack.Count > 0 && ctx.Stack[0] is DependencyObject root)
                for (DependencyObject p = root.ParentNode; p != null; p = p.ParentNode)
                    if (Lookup(p, key, out v)) return v;
            if (Application.Current != null && Application.Current.Resources.TryGet(key, out v)) return v;
            return Theme.TryGet(key, out v) ? v : null;
        }

        static bool Lookup(object o, string key, out object v)
        {
            v = null;
            ResourceDictionary rd = o as ResourceDictionary ?? (o is FrameworkElement fe && fe.HasResources ? fe.Resources : null) ?? (o as Application)?.Resources;
            return rd != null && rd.TryGet(key, out v);
        }

        // ---- conversions ----
        internal static object ConvertValue(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(v)) return v;
            if (v is string s) return FromString(s, u, null);
            if (u == typeof(string)) return Convert.ToString(v, CultureInfo.CurrentCulture);
            if (u == typeof(object)) return v;
            if (typeof(ImageSource).IsAssignableFrom(u) && v is Uri uri) return new BitmapImage(uri);
            if (u.IsAssignableFrom(typeof(SolidColorBrush)) && v is Color c) return new SolidColorBrush(c);
            if (u.IsEnum) return Enum.ToObject(u, v);
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
            throw new InvalidCastException("Cannot convert " + v.GetType().Name + " to " + t.Name);
        }

        static double D(string s)
        {
            s = s.Trim();
            if (s == "Auto") return double.NaN;
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        static double[] Ds(string s) { return s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(D).ToArray(); }

        internal static object FromString(string s, Type t, XElement scope)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u == typeof(string) || u == typeof(object)) return s;
            if (u.IsEnum) return Enum.Parse(u, s.Trim(), true);
            if (u == typeof(double)) return D(s);
            if (u == typeof(bool)) return bool.Parse(s.Trim());
            if (u.IsPrimitive || u == typeof(decimal)) return Convert.ChangeType(s.Trim(), u, CultureInfo.InvariantCulture);
            if (u == typeof(Thickness))
            {
                double[] d = Ds(s);
                return d.Length == 1 ? new Thickness(d[0]) : d.Length == 2 ? new Thickness(d[0], d[1], d[0], d[1]) : new Thickness(d[0], d[1], d[2], d[3]);
            }
            if (u == typeof(CornerRadius)) { double[] d = Ds(s); return d.Length == 1 ? new CornerRadius(d[0]) : new CornerRadius(d[0], d[1], d[2], d[3]); }
            if (u == typeof(GridLength))
            {
                s = s.Trim();
                if (s == "Auto") return GridLength.Auto;
                if (s.EndsWith("*")) return new GridLength(s == "*" ? 1 : D(s.TrimEnd('*')), GridUnitType.Star);
                return new GridLength(D(s));
            }
            if (u == typeof(Point)) { double[] d = Ds(s); return new Point(d[0], d[1]); }
            if (u == typeof(Size)) { double[] d = Ds(s); return new Size(d[0], d[1]); }
            if (u == typeof(Rect)) { double[] d = Ds(s); return new Rect(d[0], d[1], d[2], d[3]); }
            if (u == typeof(Color)) return ParseColor(s);
            if (u.IsAssignableFrom(typeof(SolidColorBrush))) return new SolidColorBrush(ParseColor(s));
            if (u == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (u.IsAssignableFrom(typeof(BitmapImage))) return s.Length == 0 ? null : new BitmapImage(new Uri(s, UriKind.RelativeOrAbsolute));
            if (u == typeof(FontFamily)) return new FontFamily(s);
            if (u == typeof(FontWeight)) return typeof(FontWeights).GetProperty(s.Trim()).GetValue(null, null);
            if (u == typeof(FontStyle)) return typeof(FontStyles).GetProperty(s.Trim()).GetValue(null, null);
            if (u == typeof(TimeSpan)) return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
            if (u == typeof(Duration)) return s == "Forever" ? Duration.Forever : s == "Automatic" ? Duration.Automatic : new Duration(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            if (u == typeof(RepeatBehavior))
                return s == "Forever" ? RepeatBehavior.Forever : s.EndsWith("x") ? new RepeatBehavior(D(s.TrimEnd('x'))) : new RepeatBehavior(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            if (u == typeof(KeyTime)) return KeyTime.FromTimeSpan(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            if (u == typeof(PropertyPath)) return new PropertyPath(s);
            if (u == typeof(Type)) return TypeOf(scope, s.Trim());
            if (u.IsAssignableFrom(typeof(BitmapCache))) return new BitmapCache();
            if (u == typeof(InputScope))
            {
                var scopeValue = new InputScope();
                scopeValue.Names.Add(new InputScopeName((InputScopeNameValue)Enum.Parse(typeof(InputScopeNameValue), s.Trim())));
                return scopeValue;
            }
            MethodInfo parse = u.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (parse != null) return parse.Invoke(null, new object[] { s });
            throw new XamlParseException("Cannot convert '" + s + "' to " + t.Name);
        }

        static Color ParseColor(string s)
        {
            s = s.Trim();
            if (s.StartsWith("#"))
            {
                string h = s.Substring(1);
                if (h.Length == 3 || h.Length == 4) h = string.Concat(h.Select(c => new string(c, 2)));
                if (h.Length == 6) h = "FF" + h;
                uint v = uint.Parse(h, NumberStyles.HexNumber);
                return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
            PropertyInfo p = typeof(Colors).GetProperty(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (p == null) throw new XamlParseException("Unknown color " + s);
            return (Color)p.GetValue(null, null);
        }

        // ---- default styles (Themes/generic.xaml of a control's assembly) ----
        static readonly Dictionary<Assembly, ResourceDictionary> Generic = new Dictionary<Assembly, ResourceDictionary>();

        internal static Style DefaultStyle(Type key)
        {
            ResourceDictionary rd;
            if (!Generic.TryGetValue(key.Assembly, out rd))
            {
                Generic[key.Assembly] = null;
                using (Stream s = key.Assembly.GetManifestResourceStream("Themes/generic.xaml"))
                    if (s != null) rd = Load(new StreamReader(s).ReadToEnd()) as ResourceDictionary;
                Generic[key.Assembly] = rd;
            }
            object v = null;
            return rd != null && rd.TryGet(key, out v) ? v as Style : null;
        }

        // ---- the phone theme (dark), as plain values ----
        static ResourceDictionary _theme;
        static ResourceDictionary Theme { get { return _theme ?? (_theme = MakeTheme()); } }

        static ResourceDictionary MakeTheme()
        {
            var t = new ResourceDictionary();
            Action<string, uint> color = (k, v) =>
            {
                var c = Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
                t.Add(k + "Color", c);
                t.Add(k + "Brush", new SolidColorBrush(c));
            };
            color("PhoneForeground", 0xFFFFFFFF); color("PhoneBackground", 0xFF000000); color("PhoneContrastForeground", 0xFF000000);
            color("PhoneContrastBackground", 0xFFFFFFFF); color("PhoneDisabled", 0x66FFFFFF); color("PhoneTextCaret", 0xFF000000);
            color("PhoneTextBox", 0xBFFFFFFF); color("PhoneTextBoxForeground", 0xFF000000); color("PhoneTextBoxEditBackground", 0xFFFFFFFF);
            color("PhoneTextBoxEditBorder", 0xFFFFFFFF); color("PhoneTextBoxReadOnly", 0x77000000); color("PhoneSubtle", 0x99FFFFFF);
            color("PhoneTextBoxSelectionForeground", 0xFFFFFFFF); color("PhoneButtonBasePressedForeground", 0xFF000000);
            color("PhoneTextHighContrast", 0xFFFFFFFF); color("PhoneTextMidContrast", 0x99FFFFFF); color("PhoneTextLowContrast", 0x73FFFFFF);
            color("PhoneSemitransparent", 0xAA000000); color("PhoneChrome", 0xFF1F1F1F); color("PhoneAccent", 0xFF1BA1E2);
            color("PhoneInactive", 0x33FFFFFF); color("PhoneBorder", 0xBFFFFFFF); color("PhoneRadioCheckBox", 0xBFFFFFFF);
            color("PhoneRadioCheckBoxCheck", 0xFF000000); color("PhoneRadioCheckBoxPressed", 0xFFFFFFFF); color("PhoneTransparent", 0x00FFFFFF);
            t.Add("TransparentBrush", new SolidColorBrush(Colors.Transparent));
            foreach (var f in new[] { "Normal:Segoe WP", "Light:Segoe WP Light", "SemiLight:Segoe WP SemiLight", "SemiBold:Segoe WP Semibold", "Bold:Segoe WP Bold", "Black:Segoe WP Black" })
                t.Add("PhoneFontFamily" + f.Split(':')[0], new FontFamily(f.Split(':')[1]));
            foreach (var f in new[] { "Small:18.667", "Normal:20", "Medium:22.667", "MediumLarge:25.333", "Large:32", "ExtraLarge:42.667", "ExtraExtraLarge:72", "Huge:186.667" })
                t.Add("PhoneFontSize" + f.Split(':')[0], D(f.Split(':')[1]));
            t.Add("PhoneMargin", new Thickness(12)); t.Add("PhoneTouchTargetOverhang", new Thickness(12));
            t.Add("PhoneHorizontalMargin", new Thickness(12, 0, 12, 0)); t.Add("PhoneVerticalMargin", new Thickness(0, 12, 0, 12));
            t.Add("PhoneBorderThickness", new Thickness(3)); t.Add("PhoneStrokeThickness", 3.0);
            t.Add("PhoneDarkThemeVisibility", Visibility.Visible); t.Add("PhoneLightThemeVisibility", Visibility.Collapsed);
            t.Add("PhoneDarkThemeOpacity", 1.0); t.Add("PhoneLightThemeOpacity", 0.0);
            Func<string, string, string, Style> text = (family, size, brush) =>
            {
                var s = new Style(typeof(TextBlock));
                s.Setters.Add(new Setter(TextBlock.FontFamilyProperty, t["PhoneFontFamily" + family]));
                s.Setters.Add(new Setter(TextBlock.FontSizeProperty, t["PhoneFontSize" + size]));
                s.Setters.Add(new Setter(TextBlock.ForegroundProperty, t[brush]));
                s.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(12, 0, 12, 0)));
                return s;
            };
            t.Add("PhoneTextBlockBase", text("Normal", "Normal", "PhoneForegroundBrush"));
            t.Add("PhoneTextNormalStyle", text("Normal", "Normal", "PhoneForegroundBrush"));
            t.Add("PhoneTextTitle1Style", text("SemiLight", "ExtraExtraLarge", "PhoneForegroundBrush"));
            t.Add("PhoneTextTitle2Style", text("SemiLight", "Large", "PhoneForegroundBrush"));
            t.Add("PhoneTextTitle3Style", text("SemiLight", "Medium", "PhoneForegroundBrush"));
            t.Add("PhoneTextLargeStyle", text("SemiLight", "Large", "PhoneForegroundBrush"));
            t.Add("PhoneTextExtraLargeStyle", text("SemiLight", "ExtraLarge", "PhoneForegroundBrush"));
            t.Add("PhoneTextGroupHeaderStyle", text("SemiLight", "Large", "PhoneSubtleBrush"));
            t.Add("PhoneTextSmallStyle", text("Normal", "Small", "PhoneSubtleBrush"));
            t.Add("PhoneTextSubtleStyle", text("Normal", "Normal", "PhoneSubtleBrush"));
            t.Add("PhoneTextContrastStyle", text("SemiBold", "Normal", "PhoneContrastForegroundBrush"));
            t.Add("PhoneTextAccentStyle", text("SemiBold", "Normal", "PhoneAccentBrush"));
            t.Add("PhoneTextHugeStyle", text("SemiBold", "Huge", "PhoneForegroundBrush"));
            return t;
        }
    }
}
