using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

/// <summary>
/// Tests that use the engine and PlayerPrefs in this process share one working folder and run one
/// at a time.
/// </summary>
[CollectionDefinition("engine")]
public class EngineCollection
{
	[ModuleInitializer]
	internal static void UseAFreshWorkingFolder() => Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("game").FullName);
}
