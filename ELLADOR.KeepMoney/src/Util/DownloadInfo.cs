using System.Collections.Generic;

namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// One version file being downloaded by UpdateComponent on a worker thread. Ready and
    /// ComponentInfo are shared between threads, guarded by SyncObj.
    /// </summary>
    public sealed class DownloadInfo
    {
        private readonly string m_strUrl;
        private readonly object m_objSync = new object();
        private bool m_bReady = false;
        private List<UpdateComponentInfo> m_lComponents = null;

        public DownloadInfo(string strUrl)
        {
            m_strUrl = strUrl;
        }

        public string Url
        {
            get { return m_strUrl; }
        }

        public object SyncObj
        {
            get { return m_objSync; }
        }

        public bool Ready
        {
            get { return m_bReady; }
            set { m_bReady = value; }
        }

        /// <summary>
        /// The components listed by the file, null while it is not read or could not be read.
        /// </summary>
        public List<UpdateComponentInfo> ComponentInfo
        {
            get { return m_lComponents; }
            set { m_lComponents = value; }
        }
    }
}
