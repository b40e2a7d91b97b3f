/*
 * Checks components for newer versions and can download them. A check collects the distinct update
 * URLs, fetches each version-info file on a thread-pool worker, and polls until all workers finish
 * or the status logger cancels. The parsed lists are keyed by lower-cased URL, and MergeInfo
 * matches their entries to components by name to set VerAvailable and Status. The caller then
 * either learns whether an update exists or has each newer component's .gz file saved. The logger
 * is ended and dropped after a completed check, so a later check on the same instance runs without
 * one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Text;
using System.Threading;

using ELLADOR.IO;
using ELLADOR.Interfaces;
using ELLADOR.Utility;
using ELLADOR.KeepMoney.Configuration;



namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// Name, installed version, update URL and category are fixed at construction; VerAvailable and
    /// Status start at 0 and Unknown and are set during a check.
    /// </summary>
    public sealed class UpdateComponentInfo
    {
        public string Name
        {
            get { return m_strName; }
        }

        public ulong VerInstalled
        {
            get { return m_uVerInstalled; }
        }

        public ulong VerAvailable
        {
            get { return m_uVerAvailable; }
            set { m_uVerAvailable = value; }
        }

        public UpdateComponentStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public string UpdateUrl
        {
            get { return m_strUpdateUrl; }
        }

        public string Category
        {
            get { return m_strCat; }
        }

        private readonly string m_strName;
        private readonly ulong m_uVerInstalled;
        private ulong m_uVerAvailable = 0;

        private readonly string m_strUpdateUrl;
        private UpdateComponentStatus m_status = UpdateComponentStatus.Unknown;

        private readonly string m_strCat;

        public UpdateComponentInfo(string strName, ulong uVerInstalled,
            string strUpdateUrl, string strCategory)
        {
            // Null is rejected for the three strings, but empty ones are accepted; an empty
            // UpdateUrl makes GetUrls skip the component.
            if (strName == null) throw new ArgumentNullException("strName");
            if (strUpdateUrl == null) throw new ArgumentNullException("strUpdateUrl");
            if (strCategory == null) throw new ArgumentNullException("strCategory");

            m_strName = strName;
            m_uVerInstalled = uVerInstalled;
            m_strUpdateUrl = strUpdateUrl;
            m_strCat = strCategory;
        }
    }

    public class UpdateComponent
    {
        /// <summary>
        /// This is the caller's list itself, not a copy, so Add and the status updates of a check
        /// act on the caller's objects.
        /// </summary>
        private List<UpdateComponentInfo> components;
        /// <summary>
        /// Lists parsed from this URL take precedence over each component's own URL. They can only
        /// be found if some component's UpdateUrl matches this URL, because only those URLs are
        /// downloaded.
        /// </summary>
        private string verFile = string.Empty;

        private IStatusLogger isl = null;

        public UpdateComponent(List<UpdateComponentInfo> lInst, 
            string VersionUrl, IStatusLogger sl)
        {
            this.components = lInst;
            this.verFile = VersionUrl;
            this.isl = sl;
        }

        public string VersionUrl
        {
            set { this.verFile = value; }
        }

        public void Add(List<UpdateComponentInfo> lInst)
        {
            components.AddRange(lInst);
        }

        public bool CheckIfUpdateIsAvailThenInstall()
        {
            List<string> lUrls = GetUrls();
           

            Dictionary<string, List<UpdateComponentInfo>> dictAvail =
                DownloadInfoFiles(lUrls);
            
            // Null means the logger cancelled while waiting, so statuses are left untouched and
            // the logger is not ended.
            if (dictAvail == null) return false;

            MergeInfo(dictAvail);

            // Check whether to update; each newer component is downloaded
            bool bAnyUpdate = false;
            foreach (UpdateComponentInfo uc in components)
            {
                // The short-circuit limits downloads to components marked NewVerAvailable. The
                // loop does not stop at the first one, and a failed download sets DownloadFailed
                // and leaves bAnyUpdate unchanged.
                if (uc.Status == UpdateComponentStatus.NewVerAvailable && this.DownLoadGZipFile(uc))
                    bAnyUpdate = true;
            }

            if (this.isl != null)
            {
                this.isl.EndLogging();
                this.isl = null;
            }
            this.isl = null;

            return bAnyUpdate;
        }

        public bool CheckUpdateIsAvail()
        {
            List<string> lUrls = GetUrls();


            Dictionary<string, List<UpdateComponentInfo>> dictAvail =
                DownloadInfoFiles(lUrls);

            if (dictAvail == null) return false;

            MergeInfo(dictAvail);

            // Check whether to update
            bool bAnyUpdate = false;
            foreach (UpdateComponentInfo uc in components)
            {
                if (uc.Status == UpdateComponentStatus.NewVerAvailable)
                {
                    bAnyUpdate = true;
                    // Only existence matters here, so the scan stops at the first newer component.
                    break;
                }
            }

            if (this.isl != null)
            {
                this.isl.EndLogging();
                this.isl = null;
            }
            this.isl = null;

            return bAnyUpdate;
        }

        private List<string> GetUrls()
        {
            List<string> lUrls = new List<string>();

            foreach (UpdateComponentInfo uc in components)
            {
                string strUpdateUrl = uc.UpdateUrl;
                if (string.IsNullOrEmpty(strUpdateUrl)) continue;

                // Duplicates are compared without regard to case and the first spelling is kept,
                // which also keeps the lower-cased keys in DownloadInfoFiles unique.
                bool bExists = false;
                for (int j = 0; j < lUrls.Count; ++j)
                {
                    if (lUrls[j].Equals(strUpdateUrl, 
                        StringComparison.OrdinalIgnoreCase))
                    {
                        bExists = true;
                        break;
                    }
                }

                if (bExists == false) lUrls.Add(strUpdateUrl);
            }

            return lUrls;
        }

        private Dictionary<string, List<UpdateComponentInfo>> DownloadInfoFiles(List<string> lUrls)
        {
            // Start the worker threads
            List<DownloadInfo> lDownInfo = new List<DownloadInfo>();

            foreach (string strUrl in lUrls)
            {
                if (string.IsNullOrEmpty(strUrl))
                {
                    Debug.Assert(false);
                    continue;
                }

                // Each URL gets its own DownloadInfo, which it shares only with the worker that
                // fills it.
                DownloadInfo di = new DownloadInfo(strUrl);
                lDownInfo.Add(di);

                ThreadPool.QueueUserWorkItem(new WaitCallback(this.DownloadInfoFile),
                    di);
            }

            // Wait until all worker threads are ready
            while (true)
            {
                // With no URLs, the first pass counts as all ready and an empty dictionary is
                // returned.
                bool bAllReady = true;
                foreach (DownloadInfo di in lDownInfo)
                {
                    bool bLocked = false;
                    try
                    {
                        // Ready is read under the same lock the worker takes to set it, so once
                        // Ready is seen as true, the worker's ComponentInfo is visible as well.
                        Monitor.Enter(di.SyncObj, ref bLocked);
                        bAllReady &= di.Ready;
                    }
                    finally { if (bLocked) Monitor.Exit(di.SyncObj); }
                }

                // If ready, exit loop
                if (bAllReady)
                {
                    break;

                }

                // The loop polls every 40 ms and asks the logger after each wait whether to go on.
                Thread.Sleep(40);

                if (this.isl != null)
                {
                    // On cancel, the queued workers keep running and fill DownloadInfo objects
                    // that are no longer read.
                    if (!this.isl.ContinueWork())
                        return null; // Cancel
                }
            }

            // Convert list to dictionary
            Dictionary<string, List<UpdateComponentInfo>> dictAvail =
                new Dictionary<string, List<UpdateComponentInfo>>();

            foreach (DownloadInfo di in lDownInfo)
            {
                // A failed or incomplete info file stores null under its URL, and MergeInfo treats
                // that as a failed download.
                dictAvail[di.Url.ToLower()] = di.ComponentInfo;
            }

            return dictAvail;
        }

        private void AddComponent(List<UpdateComponentInfo> l,
			UpdateComponentInfo c)
		{
			if((l == null) || (c == null))
			{
				Debug.Assert(false);
				return;
			}

			// Delete duplicates
			for(int i = l.Count - 1; i >= 0; --i)
			{
				// Every entry with the same name, ignoring case, is removed before adding, so the
				// last line wins: Core 2.0 followed by core 2.1 leaves only core 2.1.
				if(l[i].Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase))
					l.RemoveAt(i);
			}

			l.Add(c);
		}
	
        private void MergeInfo(Dictionary<string, List<UpdateComponentInfo>> dictAvail)
        {
            List<UpdateComponentInfo> lAvailVer;
            dictAvail.TryGetValue(this.verFile.ToLower(), out lAvailVer);

            foreach (UpdateComponentInfo uc in components)
            {
                List<UpdateComponentInfo> lAvail;
                string strPathLower = uc.UpdateUrl.ToLower();
                dictAvail.TryGetValue(strPathLower, out lAvail);


                // The verFile list is tried first, so a name found there decides the status even
                // if the component's own file also lists it.
                if (SetComponentAvail(uc, lAvailVer))
                    continue;

                if (SetComponentAvail(uc, lAvail))
                    continue;

                // When nothing matches, a component whose URL produced no list is DownloadFailed.
                // A file that lacks the name, or an empty URL, leaves the status Unknown.
                if ((strPathLower.Length > 0) && (lAvail == null))
                    uc.Status = UpdateComponentStatus.DownloadFailed;
                else
                    uc.Status = UpdateComponentStatus.Unknown;
            }
        }

        private bool SetComponentAvail(UpdateComponentInfo uc,
            List<UpdateComponentInfo> lAvail)
        {
            if (uc == null)
            {
                Debug.Assert(false);
                return false;
            }

            if (lAvail == null) return false;

            foreach (UpdateComponentInfo ucAvail in lAvail)
            {
                if (ucAvail.Name.Equals(uc.Name, StringComparison.OrdinalIgnoreCase))
                {
                    uc.VerAvailable = ucAvail.VerAvailable;

                    // Versions compare as plain ulong values: installed 5 against available 7 is
                    // NewVerAvailable, equal values are UpToDate, and installed 7 against 5 is
                    // PreRelease.
                    if (uc.VerInstalled == uc.VerAvailable)
                        uc.Status = UpdateComponentStatus.UpToDate;
                    else if (uc.VerInstalled < uc.VerAvailable)
                        uc.Status = UpdateComponentStatus.NewVerAvailable;
                    else uc.Status = UpdateComponentStatus.PreRelease;

                    return true;
                }
            }

            return false;
        }

        private void DownloadInfoFile(object o)
        {
            DownloadInfo di = o as DownloadInfo;
            if (di == null)
            {
                Debug.Assert(false);
                return;
            }

            // LoadInfoFile returns null instead of throwing, so Ready is still set after a failure
            // and the polling loop can finish.
            di.ComponentInfo = LoadInfoFile(di.Url);

            bool bLocked = false;
            try
            {
                Monitor.Enter(di.SyncObj, ref bLocked);
                di.Ready = true;
            }
            finally { if (bLocked) Monitor.Exit(di.SyncObj); }
        }

        private List<UpdateComponentInfo> LoadInfoFile(string strUrl)
        {
            try
            {
                IOConnectionInfo iocAvailVer = IOConnectionInfo.FromPath(
                    strUrl.Trim());

                System.IO.Stream sAvail = IOConnection.OpenRead(iocAvailVer);
                if (sAvail == null) throw new InvalidOperationException();

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                try { MemUtil.CopyStream(sAvail, ms); }
                finally { sAvail.Close(); }

                byte[] pbData = ms.ToArray();
                ms.Close();

                if (iocAvailVer.Path.EndsWith(".gz",
                    StringComparison.OrdinalIgnoreCase))
                    pbData = MemUtil.Decompress(pbData);

                string strData = StrUtil.Utf8.GetString(pbData);
                strData = StrUtil.NormalizeNewLines(strData, false);
                string[] vLines = strData.Split('\n');

                List<UpdateComponentInfo> l = new List<UpdateComponentInfo>();
                bool bFirst = true, bAllValid = false;
                char chSepChar = ':';

                for (int iLine = 0; iLine < vLines.Length; ++iLine)
                {
                    string strLine = vLines[iLine].Trim();
                    if (strLine.Length == 0) continue;
                    if (bFirst)
                    {
                        // The first nonblank line only supplies the separator, which is its first
                        // character; the rest of that line is ignored.
                        chSepChar = strLine[0];
                        bFirst = false;
                    }
                    else
                    {
                        // A later line starting with the separator ends the list and marks the
                        // file complete; without such a line the whole file yields null. With ':'
                        // as separator, the lines ':', 'Core:2.1', ':' give one entry named Core.
                        if (strLine[0] == chSepChar)
                        {
                            bAllValid = true;
                            break;
                        }

                        string[] vFields = strLine.Split(chSepChar);
                        // Lines without the separator are skipped, and any fields past the second
                        // are ignored.
                        if (vFields.Length < 2) continue;

                        // Parsed entries carry installed version 0, an empty category and the info
                        // file's path as their URL; SetComponentAvail reads only their name and
                        // VerAvailable.
                        UpdateComponentInfo uc = new UpdateComponentInfo(
                            vFields[0].Trim(), 0, iocAvailVer.Path, string.Empty);
                        uc.VerAvailable = StrUtil.GetVersion(vFields[1]);

                        AddComponent(l, uc);
                    }
                }

                return(bAllValid ? l : null);
            }
            catch(Exception) { }

            return null;
        }

        private bool DownLoadGZipFile(UpdateComponentInfo componentInfo)
        {
            // The package is expected beside the info file as the component name plus .gz.
            // Backslashes from GetDirectoryName become slashes, and a scheme left with one slash
            // after its colon is widened back to two.
            string url = System.IO.Path.GetDirectoryName(componentInfo.UpdateUrl) + "\\" + componentInfo.Name + ".gz";
            url = url.Replace('\\', '/');

            if (!url.StartsWith("http://"))
                url = url.Replace("http:/", "http://");
            if (!url.StartsWith("https://"))
                url = url.Replace("https:/", "https://");

            System.IO.Stream sDownload = null;

            try
            {
                IOConnectionInfo iocUpdateUrl = IOConnectionInfo.FromPath(url);
                sDownload = IOConnection.OpenRead(iocUpdateUrl);
            }
            catch
            {
                componentInfo.Status = UpdateComponentStatus.DownloadFailed;
                return false;
            }

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            try
            {
                MemUtil.CopyStream(sDownload, ms);

                // FileMode.Create replaces an older package of the same name. If the update folder
                // under appPath is missing, the constructor throws and the status becomes
                // DownloadFailed.
                using (System.IO.FileStream fs = new System.IO.FileStream(
                    AppDefines.appPath + "update\\" + componentInfo.Name + ".gz", System.IO.FileMode.Create))
                    fs.Write(ms.ToArray(), 0, (int)ms.Length);
            }
            catch
            {
                componentInfo.Status = UpdateComponentStatus.DownloadFailed;
                return false;
            }
            finally { sDownload.Close(); }

            return true;
        }

        private bool GZipFile()
        {
            return true;
        }
    }
}
