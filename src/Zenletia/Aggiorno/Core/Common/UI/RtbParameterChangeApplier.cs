/*
 * Applies parameter edits to a RichTextBox's Text through the base class's reflection-based
 * replacement, then recolours the text. After each change it strips every highlight from the RTF
 * and repaints one coloured span per recorded insertion, using each parameter control's
 * ParameterBackgroundColor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.Aggiorno.Core.Common.UI
{
	public class RtbParameterChangeApplier
		: ParameterChangeApplierBaseImpl
	{
		private RichTextBox underlyingBox;

		public RtbParameterChangeApplier(RichTextBox richTextBox)
		{
			this.underlyingBox = richTextBox;
			// The base class reads and writes the "Text" property of this object by reflection, so
			// both assignments must be made before any change is applied.
			AffectedControl = richTextBox;
			AffectedPropertyName = "Text";
		}

		#region Override methods from BaseImpl
		protected override void BeforeApplyChange(IParameterControl parameterControl, string oldValue, string newValue)
		{
		}
		protected override void AfterApplyChange(IParameterControl parameterControl, string oldValue, string newValue)
		{
			HighlightChanges(newValue, parameterControl);
		}

		/// <summary>
		/// Keys are offsets in the text before any insertion, so i adds up the lengths of spans
		/// already painted. Example: insertions at 5 (length 3) and 10 (length 2) select 5..7 and
		/// then 13..14.
		/// </summary>
		private void HighlightChanges(string newValue, IParameterControl parameterControl)
		{
			underlyingBox.SuspendLayout();

			ClearHighlights();

			int i = 0;
		
			List<int> keys = new List<int>(insertions.Keys);
			// Sorting is required because i only stays correct when spans are walked from left to
			// right.
			keys.Sort();
			foreach (int offset in keys)
			{
				List<InsertionData> values = insertions[offset];
				
				foreach(InsertionData data in values)
				{
					underlyingBox.SelectionStart = offset + i;
					underlyingBox.SelectionLength = data.Length;
					underlyingBox.SelectionBackColor = data.ParameterControl.ParameterBackgroundColor;
					i = i + data.Length;
				}
			}

			underlyingBox.ResumeLayout();
		}

		/// <summary>
		/// Removes every "\highlight" control word, up to the next space or backslash, from the RTF
		/// and writes the result back, so old colours do not outlive text that has moved.
		/// </summary>
		private void ClearHighlights()
		{
			const string startMarker = "\\highlight";

			StringBuilder initialRtf = new StringBuilder(underlyingBox.Rtf);			
			int highlightStart = underlyingBox.Rtf.IndexOf(startMarker);
			int removedLength = 0;

			while (highlightStart > -1)
			{
				int highlightEnd = underlyingBox.Rtf.IndexOfAny(new char[]{' ', '\\'}, highlightStart + 1);
				// Positions come from the unmodified Rtf string while the builder shrinks, so each
				// removal is shifted left by the total length already removed.
				initialRtf.Remove(highlightStart - removedLength, highlightEnd - highlightStart);
				removedLength += highlightEnd - highlightStart;
				highlightStart = underlyingBox.Rtf.IndexOf(startMarker, highlightStart + 1);
			}

			underlyingBox.Rtf = initialRtf.ToString();
		}
		#endregion
	}
}
