/*
 * A Windows Forms base form that adds itself as an application-wide message filter, so it sees
 * keyboard and mouse messages before any control does. Alt and Ctrl state is carried between
 * messages. Alt+Left/Right, Ctrl+S, Ctrl+O and Ctrl+Tab are turned into virtual hooks or focus
 * changes, Ctrl+P is consumed, and Escape closes the form when the key goes to one of its own
 * controls. Editors registered by window handle get a context menu placed at the caret on
 * right-click or the menu key. Focus messages move one shared "current filtered" window handler
 * between editors, registering the new one only after unregistering the old one.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Zenletia.UI.Graphics.TextEditor
{
    public class EditorsContainerForm : Form, IMessageFilter
    {
        /// <summary>
        /// Keys are window handles as Int32. A message is handled as an editor message only when
        /// its HWnd matches a key here, so a message aimed at a child window of an editor does not
        /// match.
        /// </summary>
        private readonly Dictionary<Int32, AspxEditorUserControl> editors = new Dictionary<Int32, AspxEditorUserControl>();

        /// <summary>
        /// Each key message names only one key, so modifier state must survive between messages;
        /// PreFilterMessage updates these first on every message.
        /// </summary>
        private Boolean altPressed;
        private Boolean ctrlPressed;

        /// <summary>
        /// Window handler of the editor that last gained focus or was right-clicked; at most one
        /// handler is registered through this field at a time.
        /// </summary>
        private IMessageHandler currentFiltered;

        protected EditorsContainerForm()
        {
            // The filter is process-wide, so it sees messages for every window in the application
            // until Dispose removes it.
            Application.AddMessageFilter(this);
        }

        #region Message Filter Methods
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public bool PreFilterMessage(ref Message m)
        {
            // Alt state is updated before the combination check, so an earlier Alt message has
            // already set it when an arrow message arrives. Returning true consumes the message.
            altPressed = IsAltPressed(m, altPressed);
            if (HandleAltComibinations(m))
            {
                return true;
            }

            // Ctrl handling runs only when no Alt combination consumed the message, and
            // combinations count only while Ctrl is held.
            ctrlPressed = IsCtrlPressed(m, ctrlPressed);
            if (ctrlPressed && HandleCtrlCombinations(m))
            {
                return true;
            }

            // Escape is not consumed; after closing, the message still falls through to the focus
            // and mouse checks below.
            var escapeTarget = IsEscapeKeyDown(m) ? Control.FromChildHandle(m.HWnd) : null;
            if (escapeTarget != null && escapeTarget.FindForm() == this)
            {
                CloseForm();
            }

            // This fires for focus loss anywhere in the application, not only in registered
            // editors.
            if (IsMessage(m, WMessagesIds.LOST_FOCUS))
            {
                UnRegisterCurrentFiltered();
            }

            if (IsMessage(m, WMessagesIds.GAIN_FOCUS))
            {
                RegisterNewCurrentFiltered(m);
            }

            if (IsMessage(m, WMessagesIds.MOUSE_RIGHT_BUTTON_PRESSED) && editors.ContainsKey(m.HWnd.ToInt32()))
            {
                // The press is consumed, so the editor's own right-button handling never runs.
                HandleRightMouseButtonPressed(m);
                return true;
            }

            if ((IsMessage(m, WMessagesIds.MOUSE_RIGHT_BUTTON_RELEASED) || IsApplicationsKeyDown(m)) && editors.ContainsKey(m.HWnd.ToInt32()))
            {
                // A right-button release and the menu key take the same path, so both open the
                // menu at the caret.
                ShowContextMenu(m);
                return true;
            }

            return false;
        }
        #endregion

        #region Events
        protected virtual void OnAltRight() { }

        protected virtual void OnCtrlO() { }

        protected virtual void OnCtrlS() { }

        protected virtual void OnAltLeft() { }

        #endregion

        private static Boolean IsApplicationsKeyDown(Message m)
        {
            // WParam and LParam are compared as whole values, so a keydown whose LParam differs in
            // any bit does not match.
            return IsMessage(m, WMessagesIds.KEY_DOWN) && 
                (int)m.WParam == 93 &&
                (int)m.LParam == 0x15D0001;
        }

        /// <summary>
        /// The menu opens at the caret rather than the mouse point, so the menu key and a right
        /// click behave alike.
        /// </summary>
        private void ShowContextMenu(Message m)
        {
            var pixelX = 0;
            var pixelY = 0;

            // A missing or hidden editor opens no menu. The menu is shown only when
            // CreateContextMenu leaves at least one item, and the editor is focused first.
            if (editors.ContainsKey(m.HWnd.ToInt32()))
            {
                var control = editors[m.HWnd.ToInt32()];

                if (control != null && control.Visible)
                {
                    var point = control.Editor.GetCaretPixelPosition();
                    pixelX = point.X;
                    pixelY = point.Y;
                    control.CreateContextMenu();

                    if (control.ContextMenu != null && control.ContextMenu.MenuItems.Count > 0)
                    {
                        control.Focus();
                        control.ContextMenu.Show(control, new Point(pixelX, pixelY));
                    }
                }
            }
        }

        private void HandleRightMouseButtonPressed(Message m)
        {
            // The low 16 bits give x and the upper bits give y. For example, LParam 0x00640032
            // gives x = 50, y = 100.
            var x = m.LParam.ToInt32() & 65535;
            var y = m.LParam.ToInt32() >> 16;

            if (editors.ContainsKey(m.HWnd.ToInt32()))
            {
                // Registering here makes the clicked editor current even if no gain-focus message
                // arrives first.
                RegisterNewCurrentFiltered(m);
                SetCaretPosition(m, x, y);
            }
        }

        private void SetCaretPosition(Message m, int x, int y)
        {
            var control = editors[m.HWnd.ToInt32()];

            if (control != null && control.Visible)
            {
                var editor = control.Editor;
                var position = editor.GetLineColumnFromXY(x, y);

                // A click inside the selection keeps the caret where it is, so the selection
                // survives for the context menu.
                if (!editor.IsPointInsideSelection(position))
                {
                    editor.SetCaretPosition(position);
                }
            }
        }

        private void RegisterNewCurrentFiltered(Message m)
        {
            if (editors.ContainsKey(m.HWnd.ToInt32()))
            {
                // The old handler is unregistered first. If the same editor gains focus again, it
                // is unregistered and then registered again.
                if (currentFiltered != null)
                {
                    currentFiltered.Unregister();
                }

                currentFiltered = editors[m.HWnd.ToInt32()].Window;
                currentFiltered.Register();
            }
        }

        private void UnRegisterCurrentFiltered()
        {
            if (currentFiltered != null)
            {
                currentFiltered.Unregister();
                currentFiltered = null;
            }
        }

        /// <summary>
        /// Returns true when the message was handled, so PreFilterMessage consumes it.
        /// </summary>
        private Boolean HandleAltComibinations(Message m)
        {
            if (IsAltRight(m))
            {
                OnAltRight();
                return true;
            }

            if (IsAltLeft(m))
            {
                OnAltLeft();
                return true;
            }

            return false;
        }

        private Boolean HandleCtrlCombinations(Message m)
        {
            if (IsCtrlTab(m))
            {
                ChangeActiveControl();
                return true;
            }

            if (IsCtrlS(m))
            {
                OnCtrlS();
                return true;
            }

            if (IsCtrlO(m))
            {
                OnCtrlO();
                return true;
            }

            // Ctrl+P is consumed with no action, so controls never receive it.
            if (IsCtrlP(m))
            {
                return true;
            }

            return false;
        }

        private static Boolean IsCtrlP(Message m)
        {
            return IsMessage(m, WMessagesIds.KEY_DOWN) && (HasWParam(m, WParamsIds.HIGHER_P_KEY) || HasWParam(m, WParamsIds.LOWER_P_KEY));
        }

        private static Boolean IsCtrlO(Message m)
        {
            return IsMessage(m, WMessagesIds.KEY_DOWN) && (HasWParam(m, WParamsIds.HIGHER_O_KEY) || HasWParam(m, WParamsIds.LOWER_O_KEY));
        }

        private static Boolean IsCtrlS(Message m)
        {
            return IsMessage(m, WMessagesIds.KEY_DOWN) && (HasWParam(m, WParamsIds.HIGHER_S_KEY) || HasWParam(m, WParamsIds.LOWER_S_KEY));
        }

        private static Boolean IsCtrlTab(Message m)
        {
            return IsMessage(m, WMessagesIds.KEY_DOWN) && HasWParam(m, WParamsIds.KEY_TAB);
        }

        private static Boolean IsEscapeKeyDown(Message m)
        {
            return IsMessage(m, WMessagesIds.KEY_DOWN) && HasWParam(m, WParamsIds.ESC_KEY);
        }

        /// <summary>
        /// Only messages whose WParam is the Ctrl key change the state: a keydown sets it and
        /// CTRL_RELEASED clears it. All other messages keep the previous value.
        /// </summary>
        private static Boolean IsCtrlPressed(Message m, Boolean ctrlPressedPrevState)
        {
            var result = ctrlPressedPrevState;

            if (HasWParam(m, WParamsIds.CTRL_KEY))
            {
                if (IsMessage(m, WMessagesIds.KEY_DOWN))
                    result = true;
                else if(IsMessage(m, WMessagesIds.CTRL_RELEASED))
                    result = false;
            }

            return result;
        }

        private Boolean IsAltLeft(Message m)
        {
            return altPressed && IsMessage(m, WMessagesIds.KEY_PRESSED) && HasWParam(m, WParamsIds.LEFT_KEY);
        }

        private Boolean IsAltRight(Message m)
        {
            return altPressed && IsMessage(m, WMessagesIds.KEY_PRESSED) && HasWParam(m, WParamsIds.RIGHT_KEY);
        }

        private static Boolean IsAltPressed(Message m, Boolean altPressedprevState)
        {
            var result = altPressedprevState;

            // Alt uses the KEY_PRESSED and KEY_RELEASED ids rather than KEY_DOWN. Both ifs are
            // tested on their own.
            if (HasWParam(m, WParamsIds.ALT_KEY))
            {
                if (IsMessage(m, WMessagesIds.KEY_PRESSED))
                    result = true;
                
                if (IsMessage(m, WMessagesIds.KEY_RELEASED))
                    result = false;
            }

            return result;
        }

        private static Boolean IsMessage(Message m, WMessagesIds message)
        {
            return m.Msg == (int) message;
        }

        private static Boolean HasWParam(Message m, WParamsIds wParamsIds)
        {
            return m.WParam.ToInt32() == (int)wParamsIds;
        }

        private void CloseForm()
        {
            Close();
        }

        private void ChangeActiveControl()
        {
            // Picks the first non-current editor after the current one in enumeration order. With
            // editors A, B, C and B current, C is chosen. With C current, the loop ends holding B,
            // so focus goes back rather than wrapping. With no current editor, the last one is
            // chosen.
            var editorFound = false;
            AspxEditorUserControl editor = null;

            foreach (var control in editors.Values)
            {
                if (control.Window == currentFiltered)
                {
                    editorFound = true;
                }
                else
                {
                    editor = control;
                    if (editorFound)
                    {
                        break;
                    }
                }
            }

            // When the only editor is current, nothing changes. Focus then arrives as a gain-focus
            // message and re-registers the handler.
            if (editor != null)
            {
                editor.Focus();
            }
        }

        protected void RegisterEditor(AspxEditorUserControl control)
        {
            // Dictionary.Add throws if an editor with the same handle is already registered.
            editors.Add(control.WindowHandle, control);
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The filter is removed first so this disposed form stops receiving messages. The
                // current handler is unregistered but the field is not cleared.
                Application.RemoveMessageFilter(this);

                if (currentFiltered != null)
                {
                    currentFiltered.Unregister();
                }
            }

            base.Dispose(disposing);
        }
    }
}
