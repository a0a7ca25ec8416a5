// The example runner: plays the Unity editor's part. It compiles and runs one C# scene script against the game and
// the stand-in assemblies, with their namespaces imported; `#load` resolves beside the script.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

public static class Program
{
	private static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- <scene.csx>");
			return 2;
		}
		string path = Path.GetFullPath(args[0]);
		try
		{
			CSharpScript.RunAsync(File.ReadAllText(path), Options(path)).GetAwaiter().GetResult();
			return 0;
		}
		catch (CompilationErrorException e)
		{
			Console.Error.WriteLine(string.Join(Environment.NewLine, e.Diagnostics));
			return 1;
		}
	}

	/// <summary>The game and stand-in assemblies with every namespace they declare, System.Linq and
	/// System.Collections.Generic (not System: its Object would clash with UnityEngine's).</summary>
	public static ScriptOptions Options(string scriptPath)
	{
		Assembly[] assemblies = { typeof(UnityEngine.Engine).Assembly, Assembly.Load("Beltenix") };
		string[] namespaces = assemblies
			.SelectMany(a => a.GetTypes())
			.Where(t => t.IsPublic && t.Namespace != null)
			.Select(t => t.Namespace)
			.Concat(new[] { "System.Linq", "System.Collections.Generic" })
			.Distinct()
			.ToArray();
		return ScriptOptions.Default
			.WithFilePath(scriptPath)
			.WithReferences(assemblies)
			.WithImports(namespaces)
			.WithSourceResolver(ScriptSourceResolver.Default.WithBaseDirectory(Path.GetDirectoryName(scriptPath)));
	}
}
