// Stand-in for the Silverlight SDK's XAML build step: from each .xaml, its x:Class gets InitializeComponent
// and a field for each x:Name; Application.LoadComponent builds the elements at run time.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

[Generator]
public class XamlGenerator : ISourceGenerator
{
    public void Initialize(GeneratorInitializationContext context) { }

    public void Execute(GeneratorExecutionContext context)
    {
        XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
        foreach (AdditionalText file in context.AdditionalFiles.Where(f => f.Path.EndsWith(".xaml")))
        {
            XElement root = XElement.Parse(file.GetText().ToString());
            string cls = (string)root.Attribute(x + "Class");
            int dot = cls.LastIndexOf('.');
            string fields = string.Concat(root.Descendants().Where(e => e.Attribute(x + "Name") != null).Select(e =>
                "internal global::" + new[] { "Controls", "Shapes", "Media" }.Select(ns => "System.Windows." + ns + "." + e.Name.LocalName)
                    .First(t => context.Compilation.GetTypeByMetadataName(t) != null) + " " + (string)e.Attribute(x + "Name") + ";\n"));
            // Unlike the SDK's generated InitializeComponent, this one has no guard against a
            // second call and does no FindName lookups; LoadComponent's Build fills the fields.
            context.AddSource(cls + ".g.cs", "#pragma warning disable 649, 8981\nnamespace " + cls.Substring(0, dot) + "\n{\npartial class " + cls.Substring(dot + 1) + "\n{\n" + fields
                + "public void InitializeComponent() { global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/"
                + context.Compilation.AssemblyName + ";component/" + Path.GetFileName(file.Path) + "\", global::System.UriKind.Relative)); }\n}\n}\n");
        }
    }
}
