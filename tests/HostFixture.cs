// The host's start, once per test process: settings found in the repository, then the application started.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Traveller.Tests
{
	public sealed class HostFixture
	{
		public static readonly string RepoRoot = FindRepoRoot();

		public HostFixture()
		{
			Default("TRAVELLER_DRIVES", Path.Combine(RepoRoot, "settings", "drives"));
			Default("TRAVELLER_DATAOBJECTS", Path.Combine(RepoRoot, "dataobjects"));
			Host.Dispatcher.Start();
		}

		static void Default(string name, string value)
		{
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name))) Environment.SetEnvironmentVariable(name, value);
		}

		static string FindRepoRoot()
		{
			for (var d = new DirectoryInfo(Path.GetDirectoryName(typeof(HostFixture).Assembly.Location)); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Traveller.sln"))) return d.FullName;
			var built = typeof(HostFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "RepoRoot").Value;
			return Path.GetFullPath(built);
		}
	}

	/// <summary>Every test class joins this collection: one start, and calls run one at a time as in the host.</summary>
	[CollectionDefinition("host")]
	public sealed class HostCollection : ICollectionFixture<HostFixture> { }
}
