// Stand-in of the Windows Phone platform (Silverlight): the XAML loader behind Application.LoadComponent and
// XamlReader.Load (elements, names, events, attached and property elements, markup extensions, resources,
// templates kept as XML), default styles from Themes/generic.xaml, and the phone theme's keys as plain values.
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
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    // The property that an element's children (or text) go to.
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    internal sealed class ContentPropertyAttribute : Attribute
    {
        internal ContentPropertyAttribute(string name) { Name = name; }
        internal string Name { get; private set; }
    }

    /// <summary>
    /// Carries only a message and an inner exception; Silverlight's XamlParseException also reports
    /// LineNumber and LinePosition.
    /// </summary>
    internal sealed class XamlParseException : Exception
    {
        internal XamlParseException(string message, Exception inner = null) : base(message, inner) { }
    }

    public static class XamlReader
    {
        public static object Load(string xaml) { return XamlLoader.Load(xaml); }
    }

    public static class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] Defaults = { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", "http://schemas.microsoft.com/client/2007" };
        static readonly string[] Ignored = { X, "http://schemas.microsoft.com/expression/blend/2008", "http://schemas.openxmlformats.org/markup-compatibility/2006" };
        static readonly string[] DefaultNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Documents",
            "System.Windows.Media", "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Shapes" };
        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        // The XAML of a template and where it was written (its resources and the component its handlers hook to).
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
        }

        // Applies the XAML to the component (the x:Class instance): its root's attributes and children go to it.
        public static void LoadComponent(object component, string xaml)
        {
            if (component is DependencyObject d) d.Scope = new NameScope();
            Build(new Ctx { Component = component, Scope = (component as DependencyObject)?.Scope ?? new NameScope() }, Parse(xaml), component);
        }

        public static object Load(string xaml)
        {
            var ctx = new Ctx();
            object root = Build(ctx, Parse(xaml), null);
            if (root is DependencyObject d) d.Scope = ctx.Scope;
            return root;
        }

        internal static DependencyObject BuildTemplate(TemplateSource src, DependencyObject templatedParent)
        {
            var ctx = new Ctx { Component = src.Component, Outer = src.Scopes, TemplatedParent = templatedParent };
            var root = Build(ctx, src.Xml, null) as DependencyObject;
            if (root != null) root.Scope = ctx.Scope;
            return root;
        }

        static XElement Parse(string xaml)
        {
            try { return XDocument.Parse(xaml).Root; }
            catch (Exception e) { throw new XamlParseException("XAML is not well formed: " + e.Message, e); }
        }

        // ---- types: the default namespaces are the stand-in's System.Windows.*; clr-namespace: any loaded assembly ----
        static Type ResolveType(string ns, string name)
        {
            string key = ns + "|" + name;
            Type t;
            lock (Types)
                if (Types.TryGetValue(key, out t)) return t;
            // The default namespaces map to this assembly's System.Windows namespaces; for
            // clr-namespace the assembly= part is dropped and every loaded assembly is searched,
            // where Silverlight loads the assembly that part names.
            if (Defaults.Contains(ns)) t = DefaultNamespaces.Select(n => typeof(UIElement).Assembly.GetType(n + "." + name)).FirstOrDefault(x => x != null);
            else if (ns.StartsWith("clr-namespace:"))
                foreach (Assembly a in new[] { typeof(UIElement).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
                    if ((t = a.GetType(ns.Substring(14).Split(';')[0] + "." + name)) != null) break;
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

        static DependencyProperty Dp(object o, string name) { return o is DependencyObject ? DependencyProperty.Find(o.GetType(), name) : null; }

        // ---- elements ----
        static object Build(Ctx ctx, XElement e, object instance)
        {
            object o = instance;
            if (o == null)
            {
                Type type = ResolveType(e.Name.NamespaceName, e.Name.LocalName);
                if (type.IsPrimitive || type == typeof(string)) return FromString(Regex.Replace(e.Value, @"\s+", " ").Trim(), type, e);
                try { o = Activator.CreateInstance(type, true); }
                catch (TargetInvocationException x) { throw new XamlParseException("Creating " + type.Name + " failed: " + x.InnerException.Message, x.InnerException); }
            }
            if (o is FrameworkTemplate ft)
            {
                foreach (XAttribute a in e.Attributes()) if (Plain(a)) SetMember(ctx, o, e, a.Name.LocalName, a.Value);
                ft.Source = new TemplateSource { Xml = e.Elements().FirstOrDefault(), Component = ctx.Component, Scopes = Scopes(ctx) };
                return o;
            }
            ctx.Stack.Add(o);
            string name = (string)e.Attribute(XName.Get("Name", X)) ?? (string)e.Attribute("Name");
            if (name != null)
            {
                ctx.Scope.Register(name, o);
                if (o.GetType().GetProperty("Name") is PropertyInfo np && np.PropertyType == typeof(string) && np.CanWrite) np.SetValue(o, name, null);
            }
            // Resources first, so that the element's own attributes can use them.
            foreach (XElement c in e.Elements().Where(c => c.Name.LocalName.EndsWith(".Resources")).ToList()) PropertyElement(ctx, o, e, c);
            if (o is Setter st) BuildSetter(ctx, st, e);
            else
                foreach (XAttribute a in e.Attributes())
                    if (Plain(a) && a.Name.LocalName != "Name") SetAttribute(ctx, o, e, a);
            Content(ctx, o, e);
            if (o is ContentPresenter cp && ctx.TemplatedParent is ContentControl && e.Attribute("Content") == null)
            {
                BindingExpression.Attach(cp, ContentPresenter.ContentProperty, new Binding("Content") { Source = ctx.TemplatedParent });
                BindingExpression.Attach(cp, ContentPresenter.ContentTemplateProperty, new Binding("ContentTemplate") { Source = ctx.TemplatedParent });
            }
            ctx.Stack.RemoveAt(ctx.Stack.Count - 1);
            return o;
        }

        static bool Plain(XAttribute a) { return !a.IsNamespaceDeclaration && !Ignored.Contains(a.Name.NamespaceName); }

        // Children: property elements, and the content (added one by one to a collection, so that a resource can use
        // those before it; text collapsed as XAML does, a Run in inlines).
        static void Content(Ctx ctx, object o, XElement e)
        {
            var nodes = e.Nodes().Where(n => n is XElement c && !c.Name.LocalName.EndsWith(".Resources") || n is XText t && t.Value.Trim().Length > 0).ToList();
            object coll = null;
            PropertyInfo p = null;
            if (o is IList || o is ResourceDictionary) coll = o;
            else if (nodes.Any(n => !(n is XElement c) || !c.Name.LocalName.Contains(".")))
            {
                var a = (ContentPropertyAttribute)Attribute.GetCustomAttribute(o.GetType(), typeof(ContentPropertyAttribute), true);
                // Without the attribute the stub guesses from these property names, while
                // Silverlight's parser goes only by ContentPropertyAttribute.
                string cn = a?.Name ?? new[] { "Content", "Children", "Child", "Buttons" }.FirstOrDefault(n => o.GetType().GetProperty(n) != null);
                p = cn == null ? null : Member(o.GetType(), cn) as PropertyInfo;
                if (p == null) throw new XamlParseException(o.GetType().Name + " takes no content");
                object v = p.CanRead ? p.GetValue(o, null) : null;
                if (v is IList || v is ResourceDictionary) coll = v;
            }
            var single = new List<object>();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i] is XElement c)
                {
                    if (c.Name.LocalName.Contains(".")) { PropertyElement(ctx, o, e, c); continue; }
                    object item = Build(ctx, c, null);
                    if (coll != null) AddOne(coll, c, item); else single.Add(item);
                    continue;
                }
                string s = Regex.Replace(((XText)nodes[i]).Value, @"\s+", " ");
                if (i == 0) s = s.TrimStart();
                if (i == nodes.Count - 1) s = s.TrimEnd();
                if (coll is InlineCollection ic) ic.Add(new Run { Text = s }); else single.Add(s);
            }
            if (single.Count > 1) throw new XamlParseException(o.GetType().Name + " takes one child");
            if (single.Count == 1) Assign(o, p, Dp(o, p.Name), p.PropertyType, single[0], p.Name);
        }

        static void AddOne(object collection, XElement src, object item)
        {
            if (collection is ResourceDictionary rd)
            {
                object key = (string)src.Attribute(XName.Get("Key", X)) ?? (string)src.Attribute(XName.Get("Name", X)) ?? (object)(item as Style)?.TargetType;
                if (key == null) throw new XamlParseException("Resource without x:Key: " + item.GetType().Name);
                rd[key] = item;
            }
            else ((IList)collection).Add(item);
        }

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
            if (dot < 0) { SetMember(ctx, o, e, n, a.Value); return; }
            string prefix = a.Name.NamespaceName == "" ? "" : e.GetPrefixOfNamespace(a.Name.Namespace) + ":";
            SetAttached(ctx, o, e, TypeOf(e, prefix + n.Substring(0, dot)), n.Substring(dot + 1), a.Value);
        }

        // An attribute: an event (hooked to the component's method), or a property (a DP, or a CLR property).
        static void SetMember(Ctx ctx, object o, XElement e, string name, string text)
        {
            MemberInfo m = Member(o.GetType(), name);
            if (m is EventInfo ev) { Hook(ctx, o, ev, text); return; }
            var p = m as PropertyInfo;
            DependencyProperty dp = Dp(o, name);
            if (p == null && dp == null) throw new XamlParseException("Unknown member " + name + " on " + o.GetType().Name);
            Type type = p?.PropertyType ?? dp.PropertyType;
            Assign(o, p, dp, type, Value(ctx, e, text, type), name);
        }

        static readonly object Skip = new object();

        static void Assign(object o, PropertyInfo p, DependencyProperty dp, Type type, object v, string name)
        {
            if (v == Skip) return;
            if (v is Binding b)
            {
                if (dp == null) throw new XamlParseException("Binding needs a dependency property: " + name + " on " + o.GetType().Name);
                BindingExpression.Attach((DependencyObject)o, dp, b);
                return;
            }
            v = ConvertValue(v, type);
            if (p != null && p.GetSetMethod(true) != null) p.SetValue(o, v, null);
            else if (dp != null) ((DependencyObject)o).SetValue(dp, v);
            else throw new XamlParseException("Read-only member " + name + " on " + o.GetType().Name);
        }

        // Owner.Name on an element: the owner's static SetName(element, value), or its DP.
        static void SetAttached(Ctx ctx, object o, XElement e, Type owner, string name, object raw)
        {
            if (owner.IsInstanceOfType(o) && Member(owner, name) is PropertyInfo own)
            {
                Assign(o, own, Dp(o, name), own.PropertyType, raw is string s ? Value(ctx, e, s, own.PropertyType) : raw, name);
                return;
            }
            MethodInfo set = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(mi => mi.Name == "Set" + name && mi.GetParameters().Length == 2);
            DependencyProperty dp = DependencyProperty.Find(owner, name);
            Type type = set?.GetParameters()[1].ParameterType ?? dp?.PropertyType;
            if (type == null) throw new XamlParseException("Unknown attached property " + owner.Name + "." + name);
            object v = raw is string str ? Value(ctx, e, str, type) : raw;
            if (v is Binding || set == null) Assign(o, null, dp, type, v, name);
            else if (v != Skip) set.Invoke(null, new[] { o, ConvertValue(v, type) });
        }

        static void Hook(Ctx ctx, object o, EventInfo ev, string handler)
        {
            // With no component, as from XamlReader.Load, event attributes are ignored here,
            // whereas Silverlight's XamlReader.Load rejects XAML that names event handlers.
            if (ctx.Component == null) return;
            MethodInfo mi = null;
            for (Type t = ctx.Component.GetType(); t != null && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == handler);
            if (mi == null) throw new XamlParseException("Event handler " + handler + " not found on " + ctx.Component.GetType().Name);
            ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, ctx.Component, mi));
        }

        // Setter.Property names a property of the style's TargetType (or Owner.Name); Value converts to its type.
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

        // <Owner.Name>: a collection property gets the children added; any other property gets the one child.
        static void PropertyElement(Ctx ctx, object o, XElement parent, XElement pe)
        {
            string n = pe.Name.LocalName;
            int dot = n.IndexOf('.');
            Type owner = ResolveType(pe.Name.NamespaceName, n.Substring(0, dot));
            string name = n.Substring(dot + 1);
            var own = owner.IsInstanceOfType(o) ? Member(owner, name) as PropertyInfo : null;
            object existing = o is Setter ? null
                : own != null ? (own.CanRead ? own.GetValue(o, null) : null)
                : owner.GetMethod("Get" + name, BindingFlags.Public | BindingFlags.Static)?.Invoke(null, new[] { o });
            if (existing is IList || existing is ResourceDictionary)
            {
                foreach (XElement c in pe.Elements()) AddOne(existing, c, Build(ctx, c, null));
                return;
            }
            XElement child = pe.Elements().FirstOrDefault();
            object item = child != null ? Build(ctx, child, null) : Regex.Replace(pe.Value, @"\s+", " ").Trim();
            if (o is Setter st) st.Value = item;
            else if (own != null) Assign(o, own, Dp(o, name), own.PropertyType, item, name);
            else SetAttached(ctx, o, parent, owner, name, item);
        }

        // ---- attribute values and markup extensions ----
        static object Value(Ctx ctx, XElement e, string text, Type type)
        {
            if (text.StartsWith("{}")) return FromString(text.Substring(2), type, e);
            if (text.StartsWith("{")) return Extension(ctx, e, text);
            return FromString(text, type, e);
        }

        // {StaticResource key}, {Binding path, Source=..., Converter=..., ConverterParameter=..., Mode=...},
        // {TemplateBinding property}, {x:Null}.
        static object Extension(Ctx ctx, XElement e, string text)
        {
            int pos = 1;
            string kind = ReadToken(text, ref pos, " }").Trim();
            var args = new List<KeyValuePair<string, string>>();
            while (pos < text.Length && text[pos] != '}')
            {
                if (text[pos] == ',' || text[pos] == ' ') { pos++; continue; }
                string part = ReadToken(text, ref pos, ",}");
                int eq = part.IndexOf('=');
                if (eq >= 0 && part.IndexOf('{') >= 0 && part.IndexOf('{') < eq) eq = -1;
                args.Add(new KeyValuePair<string, string>(eq < 0 ? null : part.Substring(0, eq).Trim(), (eq < 0 ? part : part.Substring(eq + 1)).Trim()));
            }
            string first = args.Where(a => a.Key == null).Select(a => a.Value).FirstOrDefault();
            // Only these four extensions are known here; Silverlight also takes {RelativeSource
            // ...}, which reaches the throw below, also when nested in a Binding.
            switch (kind)
            {
                case "StaticResource":
                    object r = FindResource(ctx, first);
                    if (r == null) throw new XamlParseException("Resource not found: " + first);
                    return r;
                case "x:Null": return null;
                case "TemplateBinding": return ctx.TemplatedParent == null ? Skip : new Binding(first) { Source = ctx.TemplatedParent };
                case "Binding":
                    var b = new Binding(first ?? "");
                    foreach (var a in args.Where(x => x.Key != null))
                    {
                        PropertyInfo p = typeof(Binding).GetProperty(a.Key);
                        if (p == null) throw new XamlParseException("Unknown Binding member " + a.Key);
                        object v = a.Value.StartsWith("{") ? Extension(ctx, e, a.Value) : FromString(a.Value.Trim('\''), p.PropertyType == typeof(PropertyPath) ? typeof(string) : p.PropertyType, e);
                        p.SetValue(b, v is string s && p.PropertyType == typeof(PropertyPath) ? new PropertyPath(s) : v, null);
                    }
                    return b;
            }
            throw new XamlParseException("Unknown markup extension " + kind);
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

        // The elements being built (innermost first) and, for a template, where it was written; then the elements
        // above the root, the application's resources and the phone theme.
        static object FindResource(Ctx ctx, string key)
        {
            object v;
            foreach (object o in Scopes(ctx))
                for (object p = o; p != null; p = ctx.Stack.Contains(p) ? null : (p as DependencyObject)?.ParentNode)
                    if (Lookup(p, key, out v)) return v;
            if (ctx.Stack.Count > 0 && ctx.Stack[0] is DependencyObject root)
                for (DependencyObject p = root.ParentNode; p != null; p = p.ParentNode)
                    if (Lookup(p, key, out v)) return v;
            if (Application.Current != null && Lookup(Application.Current, key, out v)) return v;
            return Theme.TryGetValue(key, out v) ? v : null;
        }

        static bool Lookup(object o, string key, out object v)
        {
            ResourceDictionary rd = o as ResourceDictionary ?? (o is FrameworkElement fe && fe.HasResources ? fe.Resources : null) ?? (o as Application)?.Resources;
            v = rd?[key];
            return v != null;
        }

        // ---- conversions ----
        internal static object ConvertValue(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(v)) return v;
            if (v is string s) return FromString(s, u, null);
            if (u == typeof(string)) return Convert.ToString(v, CultureInfo.CurrentCulture);
            if (u == typeof(ImageSource) && v is Uri uri) return new BitmapImage(uri);
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
            throw new InvalidCastException("Cannot convert " + v.GetType().Name + " to " + t.Name);
        }

        static double D(string s) { s = s.Trim(); return s == "Auto" ? double.NaN : double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

        internal static object FromString(string s, Type t, XElement scope)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u == typeof(string) || u == typeof(object)) return s;
            if (u.IsEnum) return Enum.Parse(u, s.Trim(), true);
            if (u == typeof(double)) return D(s);
            if (u.IsPrimitive) return Convert.ChangeType(s.Trim(), u, CultureInfo.InvariantCulture);
            if (u == typeof(Thickness))
            {
                double[] d = s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(D).ToArray();
                return d.Length == 1 ? new Thickness(d[0]) : d.Length == 2 ? new Thickness(d[0], d[1], d[0], d[1]) : new Thickness(d[0], d[1], d[2], d[3]);
            }
            if (u == typeof(GridLength))
            {
                s = s.Trim();
                if (s == "Auto") return new GridLength(1, GridUnitType.Auto);
                return s.EndsWith("*") ? new GridLength(s == "*" ? 1 : D(s.TrimEnd('*')), GridUnitType.Star) : new GridLength(D(s), GridUnitType.Pixel);
            }
            // Only Transparent and the #RRGGBB and #AARRGGBB forms are meant here; Silverlight's
            // converter also takes named colors such as Red.
            if (u == typeof(Brush))
            {
                s = s.Trim();
                if (s == "Transparent") return new SolidColorBrush(new Color());
                uint v = uint.Parse(s.Substring(1).Length == 6 ? "FF" + s.Substring(1) : s.Substring(1), NumberStyles.HexNumber);
                return new SolidColorBrush(Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v));
            }
            if (u == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (u == typeof(ImageSource)) return s.Length == 0 ? null : new BitmapImage(new Uri(s, UriKind.RelativeOrAbsolute));
            if (u == typeof(FontFamily)) return new FontFamily(s);
            // Only a time span is read here; Silverlight also takes Automatic and Forever for a
            // Duration.
            if (u == typeof(Duration)) return new Duration(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            // Only Forever is read here; Silverlight also takes a count such as 3x or a time span,
            // which reach the throw below.
            if (u == typeof(RepeatBehavior) && s == "Forever") return RepeatBehavior.Forever;
            if (u == typeof(PropertyPath)) return new PropertyPath(s);
            if (u == typeof(Type)) return TypeOf(scope, s.Trim());
            throw new XamlParseException("Cannot convert '" + s + "' to " + t.Name);
        }

        // ---- default styles: Themes/generic.xaml of the control's assembly ----
        static readonly Dictionary<Assembly, ResourceDictionary> Generic = new Dictionary<Assembly, ResourceDictionary>();

        /// <summary>
        /// Reads a manifest resource named exactly Themes/generic.xaml; Silverlight finds
        /// generic.xaml among the assembly's compiled resources instead. An assembly without it is
        /// cached as null and gives no style.
        /// </summary>
        internal static Style DefaultStyle(Type key)
        {
            ResourceDictionary rd;
            if (!Generic.TryGetValue(key.Assembly, out rd))
            {
                using (Stream s = key.Assembly.GetManifestResourceStream("Themes/generic.xaml"))
                    if (s != null) rd = Load(new StreamReader(s).ReadToEnd()) as ResourceDictionary;
                Generic[key.Assembly] = rd;
            }
            return rd?[key] as Style;
        }

        // ---- the phone theme (dark, blue accent): the keys the app names, as plain values ----
        static Dictionary<string, object> _theme;
        static Dictionary<string, object> Theme { get { return _theme ?? (_theme = MakeTheme()); } }

        static Dictionary<string, object> MakeTheme()
        {
            Func<uint, Brush> brush = v => new SolidColorBrush(Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v));
            // Only these keys, with fixed values of the dark theme and blue accent; on the phone
            // the theme resources follow the user's light or dark theme and accent, and many more
            // keys exist.
            var t = new Dictionary<string, object>
            {
                { "PhoneForegroundBrush", brush(0xFFFFFFFF) }, { "PhoneSubtleBrush", brush(0x99FFFFFF) }, { "PhoneAccentBrush", brush(0xFF1BA1E2) },
                { "PhoneChromeBrush", brush(0xFF1F1F1F) }, { "PhoneSemitransparentBrush", brush(0xAA000000) },
                { "PhoneFontFamilyNormal", new FontFamily("Segoe WP") }, { "PhoneFontFamilySemiBold", new FontFamily("Segoe WP Semibold") },
                { "PhoneFontSizeNormal", 20.0 }, { "PhoneFontSizeMedium", 22.667 },
            };
            var title = new Style { TargetType = typeof(TextBlock) };
            title.Setters.Add(new Setter(TextBlock.FontFamilyProperty, new FontFamily("Segoe WP SemiLight")));
            title.Setters.Add(new Setter(TextBlock.FontSizeProperty, 72.0));
            title.Setters.Add(new Setter(TextBlock.ForegroundProperty, t["PhoneForegroundBrush"]));
            title.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(12, 0, 12, 0)));
            t.Add("PhoneTextTitle1Style", title);
            return t;
        }
    }
}
