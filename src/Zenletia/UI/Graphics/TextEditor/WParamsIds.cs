namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// The Win32 virtual key codes the editors' container looks for in a key message's WParam.
    /// </summary>
    public enum WParamsIds
    {
        KEY_TAB = 0x09,         // VK_TAB
        CTRL_KEY = 0x11,        // VK_CONTROL
        ALT_KEY = 0x12,         // VK_MENU
        ESC_KEY = 0x1B,         // VK_ESCAPE
        LEFT_KEY = 0x25,        // VK_LEFT
        RIGHT_KEY = 0x27,       // VK_RIGHT
        HIGHER_O_KEY = 0x4F,    // 'O'
        HIGHER_P_KEY = 0x50,    // 'P'
        HIGHER_S_KEY = 0x53,    // 'S'
        LOWER_O_KEY = 0x6F,     // 'o'
        LOWER_P_KEY = 0x70,     // 'p'
        LOWER_S_KEY = 0x73      // 's'
    }
}
