using System;
using System.IO;
using GarnoRa.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarnoRa.Tests
{
    /// <summary>
    /// Gives each test a fresh HOME and XDG_CONFIG_HOME (so a fresh application-data folder) and
    /// an empty input for the native stand-in.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "garnora-" + Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("HOME", Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            EngineInput("");
        }

        protected void EngineInput(string text)
        {
            string path = Path.Combine(Root, "engine-input.txt");
            File.WriteAllText(path, text);
            EngineStandIn.UseInput(path);
        }

        protected string SettingsFile(string name)
        {
            return BBSettings.GetPath(name);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
