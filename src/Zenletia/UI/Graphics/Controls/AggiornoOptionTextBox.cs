using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zenletia.UI.Graphics.Controls
{
	/// <summary>
	/// A TextBox control for use with AggiornoOptionsDialog.  Added just so
	/// we could add a special DefaultValue property that we use to
	/// restore the default values for a given property.
	/// </summary>
    class AggiornoOptionTextBox : TextBox
	{
		private string defaultValue;
		/// <summary>
		/// The string that the text box should default to if there
		/// is no value saved in the Environment.Properties.Settings.
		/// </summary>
		public string DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
                // A null or empty value falls back to the fixed default. Any other value is stored
                // trimmed, so a value made only of spaces is stored as an empty string.
                defaultValue = value == null || value.Length == 0 ? "Aggiorno.css" : value.Trim();
			}
		}
	}
}
