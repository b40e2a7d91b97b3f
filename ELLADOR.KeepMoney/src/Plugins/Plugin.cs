using System.Windows.Forms;
using System.Drawing;

namespace ELLADOR.KeepMoney.Plugins
{
    public abstract class Plugin
    {
        /// <param name="host">The plugin host where the plugin run</param>
        /// <return>Return true is successful, otherwise return false</return>
        public virtual bool Initialize(IPluginHost host)
        {
            return (host != null);
        }

        /// <summary>
        /// When the plugin is unloaded, this method is called.
        /// You should destroy the plugin's user interface (if any),
        /// free handles and memory.
        /// </summary>
        public virtual void Terminate() { }

        /// <summary>
        /// When the main window requests the small (16x16) icon of
        /// the plugin, this function is called.
        /// </summary>
        public virtual Image SmallIcon
        {
            get { return null; }
        }

        /// <summary>
        /// This function is called by the host for getting the plugin
        /// update checking URL. Plugins not checking for updates
        /// should return null.
        /// </summary>
        public virtual string UpdateUrl
        {
            get { return null; }
        }
    }
}
