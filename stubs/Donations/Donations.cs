// Stand-in for the outside donation service library: Init only keeps the document it is given.
using System.Xml;

namespace Donations
{
    public static class Donations
    {
        /// <summary>The document last passed to Init (null before).</summary>
        public static XmlDocument Document { get; private set; }

        public static void Init(XmlDocument xmlDoc)
        {
            Document = xmlDoc;
        }
    }
}
