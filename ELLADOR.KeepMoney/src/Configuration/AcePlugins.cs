/*
 * Holds the AutoRun list of strings for XML serialization, each written as an element named Item;
 * the list starts empty rather than null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.Configuration
{
    public sealed class AcePlugins
    {
        private List<string> autoRun = new List<string>();

        #region Properties
        [XmlArrayItem("Item")]
        public List<string> AutoRun
        {
            get { return autoRun; }
            set { autoRun = value; }
        }
        #endregion
    }
}
