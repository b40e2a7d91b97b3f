using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using ELLADOR.KeepMoney.Configuration;

namespace ELLADOR.KeepMoney.Plugins
{
    /// <summary>
    /// Loads the plugins found in a directory and hands each one the plugin host.
    /// </summary>
    public sealed class PluginManager
    {
        private IPluginHost m_host = null;
        private readonly List<Plugin> m_plugins = new List<Plugin>();

        public void Initialize(IPluginHost host)
        {
            Debug.Assert(host != null);
            m_host = host;
        }

        /// <summary>
        /// The loaded plugins.
        /// </summary>
        public List<Plugin> Plugins
        {
            get { return m_plugins; }
        }

        /// <summary>
        /// Loads every assembly in the directory whose product name is AppDefines.PluginProductName,
        /// creates each public non-abstract Plugin type in it and initializes it with the host.
        /// </summary>
        public void LoadAllPlugins(string dir)
        {
            Debug.Assert(m_host != null);
            if (!Directory.Exists(dir)) return;

            foreach (string file in Directory.GetFiles(dir, "*.dll"))
            {
                if (FileVersionInfo.GetVersionInfo(file).ProductName != AppDefines.PluginProductName)
                    continue;

                Assembly assembly = Assembly.LoadFrom(file);
                foreach (Type type in assembly.GetExportedTypes())
                {
                    if (type.IsAbstract || !type.IsSubclassOf(typeof(Plugin)))
                        continue;

                    Plugin plugin = (Plugin)Activator.CreateInstance(type);
                    plugin.Initialize(m_host);
                    m_plugins.Add(plugin);
                }
            }
        }

        /// <summary>
        /// Terminates and forgets every loaded plugin.
        /// </summary>
        public void UnloadAllPlugins()
        {
            foreach (Plugin plugin in m_plugins)
                plugin.Terminate();

            m_plugins.Clear();
        }
    }
}
