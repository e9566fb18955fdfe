// Stand-in for the Xamarin.iOS binding generator: writes, from each API definition, the classes that send its selectors.
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

[Generator]
public class BindingGenerator : IIncrementalGenerator {
	public void Initialize (IncrementalGeneratorInitializationContext context)
	{
		context.RegisterSourceOutput (context.AdditionalTextsProvider, (output, file) =>
			output.AddSource (Path.GetFileName (file.Path) + ".g.cs", Generate (CSharpSyntaxTree.ParseText (file.GetText ().ToString ()).GetCompilationUnitRoot ())));
	}

	static string Generate (CompilationUnitSyntax root)
	{
		var code = new StringBuilder (root.Usings.ToFullString ());
		foreach (var ns in root.Members.OfType<NamespaceDeclarationSyntax> ()) {
			code.Append ($"namespace {ns.Name}\n{{\n");
			foreach (var e in ns.Members.OfType<EnumDeclarationSyntax> ())
				code.Append (e.ToFullString ());
			foreach (var x in ns.Members.OfType<InterfaceDeclarationSyntax> ())
				AddClass (code, x);
			code.Append ("}\n");
		}
		return code.ToString ();
	}

	static void AddClass (StringBuilder code, InterfaceDeclarationSyntax x)
	{
		var name = x.Identifier.Text;
		var model = Has (x.AttributeLists, "Model");
		code.Append (x.AttributeLists.ToFullString ())
			.Append ($"\tpublic {(model ? "abstract " : "")}class {name} : NSObject\n\t{{\n")
			.Append ($"\t\tprotected {name} () {{}}\n\t\tpublic {name} (System.IntPtr handle) : base (handle) {{}}\n");
		foreach (var m in x.Members) {
			var selector = m.AttributeLists.SelectMany (l => l.Attributes).First (a => a.Name.ToString () == "Export").ArgumentList.Arguments [0];
			code.Append (m.AttributeLists.ToFullString ());
			if (m is PropertyDeclarationSyntax p)
				code.Append ($"\t\tpublic virtual {p.Type} {p.Identifier} => Messaging.Send<{p.Type}> (Handle, {selector});\n");
			else if (m is MethodDeclarationSyntax f) {
				var signature = $"{f.ReturnType} {f.Identifier} {f.ParameterList}";
				var isStatic = Has (f.AttributeLists, "Static");
				var receiver = isStatic ? $"Class.GetHandle (\"{name}\")" : "Handle";
				var args = string.Concat (f.ParameterList.Parameters.Select (a => ", " + a.Identifier));
				var returned = f.ReturnType.ToString () == "void" ? "object" : f.ReturnType.ToString ();
				// Model classes get every method abstract here, whether it is marked Abstract or
				// not; the real generator makes only Abstract members abstract and gives the
				// others virtual bodies.
				code.Append (model ? $"\t\tpublic abstract {signature};\n"
					: $"\t\tpublic {(isStatic ? "static" : "virtual")} {signature} => Messaging.Send<{returned}> ({receiver}, {selector}{args});\n");
			}
		}
		code.Append ("\t}\n");
	}

	static bool Has (SyntaxList<AttributeListSyntax> lists, string name) => lists.SelectMany (l => l.Attributes).Any (a => a.Name.ToString () == name);
}
