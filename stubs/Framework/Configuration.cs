// Stand-in for the host framework's configuration (Autodesk.Bcg.Configuration), which can't be had here.
using System.Collections.Concurrent;

namespace Autodesk.Bcg.Configuration
{
    /// <summary>Where a service is reached.</summary>
    public class EndpointElement
    {
        public string Scheme { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Path { get; set; }
    }

    public interface IWebServiceClientConfig
    {
        bool RecordDiagnostics { get; set; }
    }

    public class WebServiceClientConfig : IWebServiceClientConfig
    {
        public bool RecordDiagnostics { get; set; }
    }

    public class ConstantElement
    {
        public string Value { get; set; }
    }

    /// <summary>Named constants that the host sets.</summary>
    public class ConstantCollection
    {
        private readonly ConcurrentDictionary<string, ConstantElement> constants = new ConcurrentDictionary<string, ConstantElement>();

        /// <summary>The constant of that name, or null when absent.</summary>
        public ConstantElement GetConstant(string name)
        {
            return constants.TryGetValue(name, out var constant) ? constant : null;
        }

        /// <summary>Sets the constant; a null value removes it.</summary>
        public void SetConstant(string name, string value)
        {
            if (value == null)
            {
                constants.TryRemove(name, out _);
                return;
            }
            constants[name] = new ConstantElement { Value = value };
        }
    }

    public class GeneralSettings
    {
        public ConstantCollection Constants { get; } = new ConstantCollection();
    }

    public static class Settings
    {
        public static GeneralSettings GeneralSettings { get; } = new GeneralSettings();
    }
}
