/*
 * Brackets a write to a document on disk with Suspend and Resume. Suspend finds the document in
 * the running document table without locking it. It then asks the file change service to ignore
 * the file and, when the document data supports it, tells that data to ignore file changes. Resume
 * undoes both. The isSuspending flag makes a repeated Suspend do nothing, and it makes Resume act
 * only after a Suspend that reached the file change service.
 */
using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// Stops the IDE from reacting to the changes about to be written to a document (the file
    /// change service ignores the file and its open document data ignores the change) until
    /// Resume is called.
    /// </summary>
    public class SuspendFileChanges
    {
        private ServiceProvider site;
        private string documentFileName;
        /// <summary>
        /// Becomes true only once the file change service is found.
        /// </summary>
        private bool isSuspending;
        /// <summary>
        /// Kept from Suspend so that Resume switches ignoring off on the same document data.
        /// </summary>
        private IVsDocDataFileChangeControl fileChangeControl;

        public SuspendFileChanges(ServiceProvider site, string document)
        {
            this.site = site;
            this.documentFileName = document;
        }

        public void Suspend()
        {
            if (isSuspending)
                return;

            IntPtr docData = IntPtr.Zero;
            try
            {
                IVsRunningDocumentTable rdt = site.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
                IVsHierarchy hierarchy;
                uint itemId;
                uint docCookie;
                IVsFileChangeEx fileChange;

                // Without the table nothing is suspended, and Resume stays a no-op.
                if (rdt == null)
                    return;

                // docData comes back holding a COM reference, which the finally block releases.
                ErrorHandler.ThrowOnFailure(rdt.FindAndLockDocument((uint)_VSRDTFLAGS.RDT_NoLock, documentFileName,
                    out hierarchy, out itemId, out docData, out docCookie));

                // The document is not open, so there is nothing to suspend.
                if (docCookie == VSConstants.VSCOOKIE_NIL || docData == IntPtr.Zero)
                    return;

                fileChange = site.GetService(typeof(SVsFileChangeEx)) as IVsFileChangeEx;
                if (fileChange != null)
                {
                    // Set before the calls, so if one of them throws, Resume still undoes the
                    // ignore.
                    isSuspending = true;
                    ErrorHandler.ThrowOnFailure(fileChange.IgnoreFile(0, documentFileName, 1));
                    fileChangeControl = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(docData) as IVsDocDataFileChangeControl;
                    if (fileChangeControl != null)
                    {
                        ErrorHandler.ThrowOnFailure(fileChangeControl.IgnoreFileChanges(1));
                    }
                }
            }
            finally
            {
                // Balances the reference returned in docData on every path, including the early
                // returns and exceptions.
                if (docData != IntPtr.Zero)
                    System.Runtime.InteropServices.Marshal.Release(docData);
            }
        }

        public void Resume()
        {
            if (!isSuspending)
                return;

            IVsFileChangeEx fileChange = site.GetService(typeof(SVsFileChangeEx)) as IVsFileChangeEx;
            if (fileChange != null)
            {
                // Cleared only when the service is found; otherwise the object stays suspended.
                isSuspending = false;
                ErrorHandler.ThrowOnFailure(fileChange.IgnoreFile(0, documentFileName, 0));
                if (fileChangeControl != null)
                {
                    ErrorHandler.ThrowOnFailure(fileChangeControl.IgnoreFileChanges(0));
                    fileChangeControl = null;
                }
            }
        }
    }
}
