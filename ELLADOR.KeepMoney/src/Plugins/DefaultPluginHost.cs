using System.Collections.Generic;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using System.Windows.Forms;
using ELLADOR.Translation;
using System.Data;

namespace ELLADOR.KeepMoney.Plugins {
    /// <summary>
    /// Hands plugins the same DataTable objects that KMData holds. Edits made directly on them skip
    /// the field lists and the balance updates.
    /// </summary>
    sealed class DefaultPluginHost : IPluginHost {
        private MainForm m_form = null;

        public DefaultPluginHost()
            : base() {
        }

        /// <summary>
        /// Initializes the plugin host and gives it
        /// access to the main form.
        /// </summary>
        public void Initialize(MainForm form) {
            // MainWindow stays null until Initialize has been called.
            System.Diagnostics.Debug.Assert(form != null);
            m_form = form;
        }

        /// <summary>
        /// Main Window
        /// </summary>
        public MainForm MainWindow {
            get { return m_form; }
        }

        /// <summary>
        /// Translation
        /// </summary>
        public Translate Translation {
            get { return Program.Translation; }
        }

        /// <summary>
        /// KMDataFormat
        /// </summary>
        public List<IDataFormat> KMDataFormat {
            get { return Program.KMDataFormat; }
        }

        /// <summary>
        /// Datatable Entrys
        /// </summary>
        public DataTable DataTableEntrys {
            get { return KMData.DataTableEntrys; }
        }

        /// <summary>
        /// Datatable Banks
        /// </summary>
        public DataTable DataTableBanks {
            get { return KMData.DataTableBanks; }
        }

        /// <summary>
        /// Datatable Groups
        /// </summary>
        public DataTable DataTableGroups {
            get { return KMData.DataTableGroups; }
        }

        /// <summary>
        /// Datatable Tags
        /// </summary>
        public DataTable DataTableTags {
            get { return KMData.DataTableTags; }
        }

        /// <summary>
        /// Datatable Interest
        /// </summary>
        public DataTable DataTableInterest {
            get { return KMData.DataTableInterest; }
        }

        /// <summary>
        /// Datatable Regular
        /// </summary>
        public DataTable DataTableRegular {
            get { return KMData.DataTableRegular; }
        }

        /// <summary>
        /// Datatable Accounts
        /// </summary>
        public DataTable DataTableAccounts {
            get { return KMData.DataTableAccounts; } 
        }

        public DataTable DataTableGtdGroups {
            get { return KMData.DataTableGtdGroups; } 
        }

        public DataTable DataTableGtdEntrys {
            get { return KMData.DataTableGtdEntrys; }
        }
    }
}
