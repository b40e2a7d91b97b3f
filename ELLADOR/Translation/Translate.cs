/*
 * Loads an interface language file into a table of texts and writes those texts into the Text of a
 * form's controls and menu items. LoadFromFile reads the whole file and unzips it if it is gzip
 * data. It parses the XML, fills Properties from the Properties section, and maps each Form's Name
 * to a dictionary of Control Name to text. The ApplyTo overloads look up one such dictionary and
 * walk down the control tree, ToolStrip items, context menus and drop-down submenus. They replace
 * the text of every item whose name is in that dictionary. A Translate built with the
 * parameterless constructor has an empty table, so ApplyTo on it changes nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using ELLADOR.Utility;

namespace ELLADOR.Translation
{
    /// <summary>
    /// 界面翻译. 语言文件 (.lng) 是下面 .xml 文件的 gzip 压缩形式:
    /// <code>
    /// &lt;Language&gt;
    ///   &lt;Properties&gt;
    ///     &lt;NameNative&gt;English&lt;/NameNative&gt; &lt;ApplicationVersion/&gt; &lt;AuthorName/&gt; &lt;AuthorContact/&gt;
    ///   &lt;/Properties&gt;
    ///   &lt;Form Name="ELLADOR.KeepMoney.Forms.AboutForm"&gt;
    ///     &lt;Control Name="AboutForm"&gt;About&lt;/Control&gt;
    ///     &lt;Control Name="buttonOK"&gt;OK&lt;/Control&gt;
    ///   &lt;/Form&gt;
    /// &lt;/Language&gt;
    /// </code>
    /// Form 的 Name 是窗体的类型全名 (或 ApplyTo(key, items) 的 key), Control 的 Name 是控件或菜单项的 Name.
    /// </summary>
    public class Translate
    {
        /// <summary>
        /// Starts as an all-empty TranslateProperties, so Properties is not null even when nothing
        /// is loaded.
        /// </summary>
        private TranslateProperties properties = new TranslateProperties();
        /// <summary>
        /// The outer key is a Form's Name attribute; the inner dictionary maps a Control's Name to
        /// its text.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> forms = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 不翻译
        /// </summary>
        public Translate()
        {
        }

        public TranslateProperties Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// 读取语言文件 (.lng, 未压缩的 .xml 也可以)
        /// </summary>
        public static Translate LoadFromFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            // 0x1F 0x8B is the gzip header signature; any other start is parsed as plain XML. The
            // length check keeps a file of 0 or 1 bytes from indexing past its end.
            if (data.Length >= 2 && data[0] == 0x1F && data[1] == 0x8B)
                data = MemUtil.Decompress(data);

            XmlDocument doc = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(data))
                doc.Load(ms);

            Translate t = new Translate();
            XmlElement root = doc.DocumentElement;
            // Matches only a direct child of the root; without it all four properties stay empty
            // strings.
            XmlNode props = root.SelectSingleNode("Properties");
            if (props != null)
            {
                t.properties.NameNative = ChildText(props, "NameNative");
                t.properties.ApplicationVersion = ChildText(props, "ApplicationVersion");
                t.properties.AuthorName = ChildText(props, "AuthorName");
                t.properties.AuthorContact = ChildText(props, "AuthorContact");
            }
            // Only direct Form children of the root are read. A repeated Form Name replaces the
            // earlier dictionary whole, and a repeated Control Name inside one Form keeps the last
            // text.
            foreach (XmlElement form in root.SelectNodes("Form"))
            {
                Dictionary<string, string> texts = new Dictionary<string, string>();
                foreach (XmlElement control in form.SelectNodes("Control"))
                    texts[control.GetAttribute("Name")] = control.InnerText;
                t.forms[form.GetAttribute("Name")] = texts;
            }
            return t;
        }

        /// <summary>
        /// 翻译窗体 (或控件) 本身, 其子控件, 以及它们的 ToolStrip 和 ContextMenuStrip 项
        /// </summary>
        public void ApplyTo(Control control)
        {
            Dictionary<string, string> texts;
            // The key is the runtime type's full name, so a subclass of a translated form does not
            // match its base class's entry. On a miss nothing is changed.
            if (forms.TryGetValue(control.GetType().FullName, out texts))
                ApplyTo(texts, control);
        }

        /// <summary>
        /// 翻译菜单项, key 为语言文件中 Form 的 Name
        /// </summary>
        public void ApplyTo(string key, ToolStripItemCollection items)
        {
            // Here the caller chooses the key, for menus that do not belong to a form type's
            // entry.
            Dictionary<string, string> texts;
            if (forms.TryGetValue(key, out texts))
                ApplyTo(texts, items);
        }

        /// <summary>
        /// Every control in the tree uses the same dictionary, so names must be unique across the
        /// whole form. For example, the form named "AboutForm" takes "About" and its child
        /// "buttonOK" takes "OK" from one Form entry.
        /// </summary>
        private static void ApplyTo(Dictionary<string, string> texts, Control control)
        {
            string text;
            // Controls without a Name are skipped, so a Control element with an empty Name is
            // never applied.
            if (!string.IsNullOrEmpty(control.Name) && texts.TryGetValue(control.Name, out text))
                control.Text = text;

            ToolStrip strip = control as ToolStrip;
            if (strip != null)
                ApplyTo(texts, strip.Items);
            // A control's context menu is translated from the same Form entry as the control
            // itself.
            if (control.ContextMenuStrip != null)
                ApplyTo(texts, control.ContextMenuStrip.Items);

            foreach (Control child in control.Controls)
                ApplyTo(texts, child);
        }

        /// <summary>
        /// Recurses through ToolStripDropDownItem.DropDownItems, so submenus at any depth are
        /// translated.
        /// </summary>
        private static void ApplyTo(Dictionary<string, string> texts, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text;
                if (!string.IsNullOrEmpty(item.Name) && texts.TryGetValue(item.Name, out text))
                    item.Text = text;

                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                    ApplyTo(texts, dropDown.DropDownItems);
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when the child element is absent.
        /// </summary>
        private static string ChildText(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child != null ? child.InnerText : string.Empty;
        }
    }
}
