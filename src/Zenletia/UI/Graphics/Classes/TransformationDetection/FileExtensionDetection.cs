/*
 * Decides whether one file's extension equals the single extension configured in its XML node.
 */
using System;
using System.Xml;
using System.IO;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    class FileExtensionDetection : SingleFileDetection
    {
        private string extension;

        #region SingleFileDetection Members

        public override void Init()
        {
        }

        public override void Load(XmlNode n)
        {
            extension = n.Attributes["extension"].Value;
        }

        public override bool Detect(FileInfo file)
        {
            string gotExt;
            // The leading dot is dropped and case is ignored: "Page.ASPX" matches a configured
            // "aspx", while a file without an extension matches only an empty configured value.
            if (file.Extension.StartsWith("."))
            {
                gotExt = file.Extension.Substring(1);
            }
            else
            {
                gotExt = file.Extension;
            }
            return string.Compare(gotExt, extension, true) == 0;
        }

        #endregion

    }
}
