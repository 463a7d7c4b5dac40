namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// The Win32 window messages the editors' container filters.
    /// </summary>
    public enum WMessagesIds
    {
        GAIN_FOCUS = 0x0007,                    // WM_SETFOCUS
        LOST_FOCUS = 0x0008,                    // WM_KILLFOCUS
        KEY_DOWN = 0x0100,                      // WM_KEYDOWN
        CTRL_RELEASED = 0x0101,                 // WM_KEYUP
        KEY_PRESSED = 0x0104,                   // WM_SYSKEYDOWN (a key with Alt down)
        KEY_RELEASED = 0x0105,                  // WM_SYSKEYUP
        MOUSE_RIGHT_BUTTON_PRESSED = 0x0204,    // WM_RBUTTONDOWN
        MOUSE_RIGHT_BUTTON_RELEASED = 0x0205    // WM_RBUTTONUP
    }
}
