/*
 * Hosts a native code editor window inside a Windows Forms UserControl and passes text, focus,
 * size and selection on to it. Init must be called with an OLE service provider before Text,
 * SetAsCssEditor, SelectAllText, FormattedText or LoadFile are used, because those reach the
 * native window without a null check. The control keeps the editor filling its client area and
 * disposes of it along with itself.
 */
using Microsoft.VisualStudio.OLE.Interop;
using System.IO;
using System.Windows.Forms;

namespace Zenletia.UI.Graphics.Controls
{
    public class CodeEditorUserControl : UserControl
    {
        /// <summary>
        /// Created only in Init and null until then.
        /// </summary>
        private CodeEditorNativeWindow codeEditorNativeWindow;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="serviceProvider"></param>
        public void Init(IServiceProvider serviceProvider)
        {
            codeEditorNativeWindow = new CodeEditorNativeWindow();
            codeEditorNativeWindow.Init(serviceProvider, this);
            // Sizes the editor to the client area at creation; OnSizeChanged keeps the two in step
            // afterwards.
            codeEditorNativeWindow.Area = ClientRectangle;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The finally block makes base disposal run even if disposing the editor throws.
                if (disposing && codeEditorNativeWindow != null)
                {
                    codeEditorNativeWindow.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Every key counts as input, so arrows, Tab and Enter reach the editor instead of
            // moving focus between controls.
            return true;
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            if (codeEditorNativeWindow != null)
            {
                // Focus is passed on to the native editor so that typing goes there.
                codeEditorNativeWindow.Focus();
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            if (codeEditorNativeWindow != null)
            {
                // Resizes the editor to the new client rectangle.
                codeEditorNativeWindow.Area = ClientRectangle;
            }
        }

        /// <summary>
        /// Only the setter is overridden, sending text to the native editor; reading Text uses the
        /// inherited getter.
        /// </summary>
        public override string Text
        {
            set
            {
                codeEditorNativeWindow.Text = value;
            }
        }

        public void SetAsCssEditor()
        {
            codeEditorNativeWindow.SetAsCssEditor();
        }

        public bool LoadFile(string fileName)
        {
            bool result = true;
            try
            {
                // A missing file leaves the current text unchanged and still returns true; only a
                // failure while reading or setting the text returns false.
                if (File.Exists(fileName))
                {
                    Text = File.ReadAllText(fileName);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public void SelectAllText()
        {
            codeEditorNativeWindow.SelectAllText();
        }

        public string FormattedText
        {
            get
            {
                // Text as reported by the native editor.
                return this.codeEditorNativeWindow.FormattedText;
            }
        }
    }
}
