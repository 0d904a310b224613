using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example on a command script, as a user would, each run in its own load context so
// that the game's statics start fresh, and returns what it printed.
static class Game
{
	class Context : AssemblyLoadContext
	{
		public Context() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name != "example" && name.Name != "stubs" && name.Name != "Assembly-CSharp") return null;
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}
	}

	public static string Play(params string[] commands)
	{
		var context = new Context();
		var output = new StringWriter();
		TextReader old_in = Console.In;
		TextWriter old_out = Console.Out;
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		Console.SetOut(output);
		try { context.LoadFromAssemblyName(new AssemblyName("example")).EntryPoint.Invoke(null, null); }
		finally
		{
			Console.SetIn(old_in);
			Console.SetOut(old_out);
			context.Unload();
		}
		return output.ToString();
	}

	// The text printed after the last occurrence of the marker.
	public static string After(string output, string marker) { return output.Substring(output.LastIndexOf(marker)); }

	public static int Count(string output, string text) { return output.Split(text).Length - 1; }

	// The vector after the word in the last shown line that starts with the object's name.
	public static float[] Vector(string output, string name, string word)
	{
		var line = output.Split('\n').Last(l => l.StartsWith(name + " at "));
		var text = line.Substring(line.IndexOf(word + " (") + word.Length + 2);
		return text.Substring(0, text.IndexOf(')')).Split(", ").Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}
}
