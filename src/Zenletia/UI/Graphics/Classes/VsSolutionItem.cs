/*
 * Wraps one hierarchy node, held as a hierarchy object plus an item id, and answers questions
 * about it: its disk path, whether it is the root or a directory, whether its extension is in a
 * fixed list, and which descendant files pass that filter. The FileInfo is built once in the
 * constructor from FullPath, so IsDirectory and HasValidExtension reflect that moment, while
 * Caption, Name and FullPath query the hierarchy on each access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.UI.Graphics.Classes
{
    public class VsSolutionItem : ISolutionItem
    {
        /// <summary>
        /// Entries carry the leading dot because FileInfo.Extension does; matching ignores case, so
        /// "Index.HTML" yields ".HTML", which matches ".html".
        /// </summary>
        readonly static string[] ValidExtensions = { ".php", ".aspx", ".ascx", ".master",
                                  ".htm", ".html", ".shtml" };
        private IVsHierarchy pHierarchy;
        private uint itemId;
        private FileInfo fileInfo;

        public VsSolutionItem(IVsHierarchy hierarchy, uint itemId)
        {
            this.itemId = itemId;
            this.pHierarchy = hierarchy;
            // An empty FullPath leaves fileInfo null, and then IsDirectory and HasValidExtension
            // both return false.
            this.fileInfo = (this.FullPath.Length > 0 ? new FileInfo(this.FullPath) : null);
        }

        public IEnumerable<FileInfo> Children
        {
            get 
            {
                // The walk is delegated to VsHierarchyWalker, keeping only files whose extension
                // passes the same list used by HasValidExtension.
                return VsHierarchyWalker.TraverseFilteredChildItems(this, (FileInfo file) =>
                        {
                            return ValidateExtension(file.Extension);
                        }); 
            }
        }

        public uint Id
        {
            get { return itemId; }
        }

        public IVsUIHierarchy VsHierarchy
        {
            get { return pHierarchy as IVsUIHierarchy; }
        }

        public IHierarchy Hierarchy
        {
            get { return new VsHierarchy(pHierarchy); }
        }

        public string Caption
        {
            get { return this.GetStringProperty(__VSHPROPID.VSHPROPID_Caption); }
        }

        public string Name
        {
            get { return this.GetStringProperty(__VSHPROPID.VSHPROPID_Name); }
        }

        public FileInfo FileInfo
        {
            get { return fileInfo; }
        }

        public bool IsRoot
        {
            get { return this.itemId == VSConstants.VSITEMID_ROOT; }
        }

        public bool IsDirectory
        {
            get 
             {
                 bool result = false;
                if (null != fileInfo)
                {
                    result = ((this.fileInfo.Attributes &
                        FileAttributes.Directory) == FileAttributes.Directory);
                }
                return result;
            }
        }

        public string FullPath
        {
            get
            {
                string canonicalName = string.Empty;
                // The root item reads the canonical name of VSITEMID_ROOT instead of its own item
                // id.
                if (pHierarchy != null && !this.IsRoot)
                {
                    pHierarchy.GetCanonicalName(this.itemId, out canonicalName);
                }
                else
                {
                    this.pHierarchy.GetCanonicalName(VSConstants.VSITEMID_ROOT, out canonicalName);
                }

                // A null canonical name becomes an empty string before the short/long path round
                // trip, and a null result from that round trip is returned as an empty string.
                canonicalName = (canonicalName != null ? IOUtils.ConvertToShortPathName(canonicalName) : string.Empty);
                canonicalName = IOUtils.ConvertToLongPathName(canonicalName);

                if (canonicalName == null)
                    return string.Empty;

                return canonicalName;
            }
        }

        public bool HasValidExtension
        {
            get
            {
                bool result = false;
                // The root is never counted as valid, even when its path ends in a listed
                // extension.
                if (this.fileInfo != null && !this.IsRoot)
                {
                    result = ValidateExtension(this.fileInfo.Extension);
                }
                return result;
            }
        }

        public static bool ValidateExtension(string fileExtension)
        {
            bool result = false;
            // A null or empty extension returns false, so files with no extension are rejected.
            if (fileExtension != null &&
               fileExtension.Length > 0)
            {
                foreach (string validExtension in ValidExtensions)
                {
                    // The loop does not stop at a match; the OR keeps the result true once any
                    // entry has matched.
                    result |= (0 == String.Compare(fileExtension, validExtension,
                               true, System.Globalization.CultureInfo.CurrentCulture));
                }
            }
            return result;
        }

        private string GetStringProperty(__VSHPROPID prop)
        {
            string result = String.Empty;

            if (null != pHierarchy)
            {
                Object property = null;
                pHierarchy.GetProperty(itemId, (int)prop, out property);
                // A missing property yields an empty string rather than null.
                result = (property == null ? result : property.ToString());
            }
            return result;
        }

        private Object GetProperty(__VSHPROPID prop)
        {
            Object result = null;
            if (null != pHierarchy)
            {
                pHierarchy.GetProperty(itemId, (int)prop, out result);
            }
            return result;
        }
    }
}
