// The example runner: plays the Unity editor's part. It compiles and runs one C# scene script against the game and
// the stand-in assemblies, with their namespaces imported; `#load` resolves beside the script.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

internal static class Program
{
	private static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- <scene.csx>");
			return 2;
		}
		string path = Path.GetFullPath(args[0]);
		Assembly[] assemblies = { typeof(UnityEngine.Engine).Assembly, Assembly.Load("Beltenix") };
		string[] namespaces = assemblies
			.SelectMany(a => a.GetTypes())
			.Where(t => t.IsPublic && t.Namespace != null)
			.Select(t => t.Namespace)
			.Concat(new[] { "System.Linq", "System.Collections.Generic" })
			.Distinct()
			.ToArray();
		ScriptOptions options = ScriptOptions.Default
			.WithFilePath(path)
			.WithReferences(assemblies)
			.WithImports(namespaces)
			.WithSourceResolver(ScriptSourceResolver.Default.WithBaseDirectory(Path.GetDirectoryName(path)));
		try
		{
			CSharpScript.RunAsync(File.ReadAllText(path), options).GetAwaiter().GetResult();
			return 0;
		}
		catch (CompilationErrorException e)
		{
			Console.Error.WriteLine(string.Join(Environment.NewLine, e.Diagnostics));
			return 1;
		}
	}
}
