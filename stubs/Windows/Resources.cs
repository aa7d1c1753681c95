// Stand-in for Windows.ApplicationModel.Resources.Core and Windows.Globalization's language
// override: resources are read from the .resw files shipped in the app's folder. A map such as
// "CrashReporter/Resources" is the file Resources.resw under CrashReporter/, taken from the
// folder named for the context's language, else one of the same language, else en-US.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Windows.Globalization;

namespace Windows.Globalization
{
    public static class ApplicationLanguages
    {
        public static string PrimaryLanguageOverride { get; set; }
    }
}

namespace Windows.ApplicationModel.Resources.Core
{
    public sealed class ResourceManager
    {
        public static ResourceManager Current { get; } = new ResourceManager();

        public ResourceMap MainResourceMap { get; } = new ResourceMap(string.Empty);
    }

    public sealed class ResourceContext
    {
        public IDictionary<string, string> QualifierValues { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Language"] = ApplicationLanguages.PrimaryLanguageOverride ?? "en-US"
        };
    }

    public sealed class ResourceCandidate
    {
        internal ResourceCandidate(string value)
        {
            ValueAsString = value;
        }

        public string ValueAsString { get; }
    }

    public sealed class ResourceMap
    {
        private readonly string name;

        internal ResourceMap(string name)
        {
            this.name = name;
        }

        public ResourceMap GetSubtree(string reference)
        {
            return new ResourceMap(string.IsNullOrEmpty(name) ? reference : name + "/" + reference);
        }

        public ResourceCandidate GetValue(string resource, ResourceContext context)
        {
            string language = context.QualifierValues["Language"];
            // Reads the shipped .resw XML on each call and picks the file by the name of its
            // folder, whereas the real ResourceMap resolves values from the app's compiled
            // resources.pri.
            string folder = Path.Combine(AppContext.BaseDirectory, Path.GetDirectoryName(name));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(name) + ".resw", SearchOption.AllDirectories) : new string[0];
            string file = files.FirstOrDefault(path => Language(path).Equals(language, StringComparison.OrdinalIgnoreCase))
                ?? files.FirstOrDefault(path => Language(path).StartsWith(language.Substring(0, Math.Min(2, language.Length)) + "-", StringComparison.OrdinalIgnoreCase))
                ?? files.FirstOrDefault(path => "en-US" == Language(path))
                ?? files.FirstOrDefault()
                ?? throw new KeyNotFoundException("ResourceMap Not Found: " + name);

            XElement data = XDocument.Load(file).Root.Elements("data").FirstOrDefault(element => resource == (string)element.Attribute("name"))
                ?? throw new KeyNotFoundException("NamedResource Not Found: " + name + "/" + resource);
            return new ResourceCandidate(data.Element("value").Value);
        }

        private static string Language(string file)
        {
            return Path.GetFileName(Path.GetDirectoryName(file));
        }
    }
}
