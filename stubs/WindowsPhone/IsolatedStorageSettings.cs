// Stand-in of the Windows Phone platform: IsolatedStorageSettings.ApplicationSettings, kept with DataContractSerializer in a
// file in the device's data folder (Microsoft.Phone.PhoneHost.DataFolder; none: in memory only), reloaded when that folder changes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Microsoft.Phone;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        static IsolatedStorageSettings _app;
        Dictionary<string, object> _values = new Dictionary<string, object>();
        string _folder;

        IsolatedStorageSettings() { }

        public static IsolatedStorageSettings ApplicationSettings { get { return _app ?? (_app = new IsolatedStorageSettings()); } }

        // A new start of the app reads the settings from the file again (the device calls this).
        internal static void Reset() { _app = null; }

        Dictionary<string, object> Values { get { if (_folder != PhoneHost.DataFolder) Load(); return _values; } }

        string FilePath { get { return _folder == null ? null : Path.Combine(_folder, "__ApplicationSettings"); } }

        public object this[string key] { get { return Values[key]; } set { Values[key] = value; } }
        public void Add(string key, object value) { Values.Add(key, value); }
        public bool Contains(string key) { return Values.ContainsKey(key); }
        public bool Remove(string key) { return Values.Remove(key); }
        public void Clear() { Values.Clear(); }

        public bool TryGetValue<T>(string key, out T value)
        {
            object o;
            bool found = Values.TryGetValue(key, out o);
            value = found ? (T)o : default(T);
            return found;
        }

        // The file holds the values' types (assembly-qualified), then the dictionary written with those as known types.
        public void Save()
        {
            Dictionary<string, object> values = Values;
            if (_folder == null) return;
            Directory.CreateDirectory(_folder);
            Type[] types = values.Values.Where(v => v != null).Select(v => v.GetType()).Distinct().ToArray();
            using (XmlWriter w = XmlWriter.Create(FilePath, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("Settings");
                foreach (Type t in types) w.WriteElementString("Type", t.AssemblyQualifiedName);
                new DataContractSerializer(typeof(Dictionary<string, object>), types).WriteObject(w, values);
                w.WriteEndElement();
            }
        }

        void Load()
        {
            _folder = PhoneHost.DataFolder;
            _values = new Dictionary<string, object>();
            if (_folder == null || !File.Exists(FilePath)) return;
            using (XmlReader r = XmlReader.Create(FilePath, new XmlReaderSettings { IgnoreWhitespace = true }))
            {
                r.ReadStartElement("Settings");
                List<Type> types = new List<Type>();
                while (r.IsStartElement("Type")) types.Add(FindType(r.ReadElementContentAsString()));
                _values = (Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>), types).ReadObject(r);
            }
        }

        // The app's assembly may be loaded from anywhere, so loaded assemblies are searched by name first.
        static Type FindType(string name)
        {
            return Type.GetType(name, a => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name == a.Name) ?? Assembly.Load(a), null, true);
        }
    }
}
