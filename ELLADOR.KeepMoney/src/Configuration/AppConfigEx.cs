/*
 * Gathers seven option sections (application, main window, money, charts, tasks, bill and plugins)
 * under one root object. Each getter returns the stored section itself, so a change made through
 * it alters this configuration directly.
 */
namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// The whole program configuration, saved as KeepMoney.config.xml by AppSerializer.
    /// Every section starts with its defaults, so none is null.
    /// </summary>
    public sealed class AppConfigEx
    {
        /// <summary>
        /// Each setter replaces its whole section and also accepts null, so sections are non-null
        /// only until a caller assigns null.
        /// </summary>
        private AceApplication app = new AceApplication();
        public AceApplication App
        {
            get
            {
                return app;
            }
            set
            {
                app = value;
            }
        }

        /// <summary>
        /// This is the AceMainForm section, not a window; it holds the saved layout and the
        /// entry-list columns.
        /// </summary>
        private AceMainForm mainForm = new AceMainForm();
        public AceMainForm MainForm
        {
            get
            {
                return mainForm;
            }
            set
            {
                mainForm = value;
            }
        }

        private AceMoney money = new AceMoney();
        public AceMoney Money
        {
            get
            {
                return money;
            }
            set
            {
                money = value;
            }
        }

        private AceChart charts = new AceChart();
        public AceChart Charts
        {
            get
            {
                return charts;
            }
            set
            {
                charts = value;
            }
        }

        private AceGtd gtd = new AceGtd();
        public AceGtd Gtd
        {
            get
            {
                return gtd;
            }
            set
            {
                gtd = value;
            }
        }

        private AceBill bill = new AceBill();
        public AceBill Bill
        {
            get
            {
                return bill;
            }
            set
            {
                bill = value;
            }
        }

        private AcePlugins plugins = new AcePlugins();
        public AcePlugins Plugins
        {
            get
            {
                return plugins;
            }
            set
            {
                plugins = value;
            }
        }
    }
}
