/*
 * Checks that every file in a set has one of the extensions listed in its XML node, ignoring the
 * leading dot and case.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    class MutilpleFileExtensionDetection : MultipleFileDetection
    {
        #region MultipleFileDetection Members

        private string[] extensions;

        public override void Init()
        {
        }

        public override void Load(XmlNode n)
        {
            string tmp = n.Attributes["extension"].Value;
            // A value like "aspx|ascx" splits into two entries; a value with no bar, or one that
            // starts with a bar, is kept whole as a single entry.
            if(tmp.IndexOf("|")>0)
            {
                extensions = tmp.Split('|');
            }
            else
            {
                this.extensions = new string[1];
                extensions[0] = tmp;
            }
        }

        /// <summary>
        /// Every file is checked, the loop stopping at the first one without a listed extension; an
        /// empty array returns true.
        /// </summary>
        public override bool Detect(FileInfo[] files)
        {
            bool detected = true;
            foreach (FileInfo file in files)
            {
                string gotExt;
                // The leading dot is dropped before comparing, so "Site.Master" is checked as
                // "Master".
                if (file.Extension.StartsWith("."))
                {
                    gotExt = file.Extension.Substring(1);
                }
                else
                {
                    gotExt = file.Extension;
                }
                List<string> extensionsList = new List<string>(extensions);
                // As in single-file detection, this comparison ignores case.
                detected = extensionsList.Exists(delegate(string extension) { return string.Compare(gotExt, extension, true) == 0; });
                if (!detected)
                    break;
            }
            return detected;
        }

        #endregion
    }
}
