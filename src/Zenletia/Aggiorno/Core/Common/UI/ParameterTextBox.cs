using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.Aggiorno.Core.Common.UI
{
  /// <summary>
  /// Text box whose edits are forwarded with the previous and current text to a synchronized
  /// control.
  /// </summary>
  public class ParameterTextBox
    : TextBox, IParameterControl
  {
    #region Private Fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    // Fields implemented by the interface
    private int[] affectedOffsets;
    private ISynchronizedControl synchronizedControl;

    //Fields defined for this class
    private string oldText = string.Empty;
    private Color backgroundColor;

    #endregion
    #region Constructors/Destructor
    public ParameterTextBox()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }
    public ParameterTextBox(IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      InitializeComponent();
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ParameterTextBox
      // 
      this.TextChanged += new System.EventHandler(this.ParameterTextBox_TextChanged);
      this.ResumeLayout(false);

    }
    #endregion
    #region IParameterControl implementation
    public int[] AffectedOffsets
    {
      get
      {
        return affectedOffsets;
      }
      set
      {
        affectedOffsets = value;
        // An empty offset list disables the box, since it has no place to apply; null leaves it
        // enabled.
        if (affectedOffsets != null && affectedOffsets.Length == 0)
        {
          Enabled = false;
        }
      }
    }
    /// <summary>
    /// Hides the inherited Enabled with a set-only property, so reads through this type will not
    /// compile; use the base type to read it.
    /// </summary>
    public new bool Enabled
    {
      set
      {
        base.Enabled = value;
      }
    }
    public ISynchronizedControl SynchronizedControl
    {
      get
      {
        return synchronizedControl;
      }
      set
      {
        synchronizedControl = value;
      }
    }
    public Color ParameterBackgroundColor
    {
      get
      {
        return backgroundColor;
      }
      set
      {
        this.backgroundColor = value;
      }
    }
    #endregion
    #region TextBox event handlers
    /// <summary>
    /// oldText advances only while a synchronized control is attached; edits made before that are
    /// reported later as one change from the empty string.
    /// </summary>
    private void ParameterTextBox_TextChanged(object sender, EventArgs e)
    {
      if (synchronizedControl != null)
      {
        synchronizedControl.NotifyChange(this, oldText, Text);
        oldText = this.Text;
      }
    }
    #endregion
  } // class
} // namespace
