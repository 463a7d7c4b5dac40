using System;
using System.Collections.Generic;
using System.Reflection;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.Aggiorno.Core.Common.UI
{
	/// <summary>
	/// Applies a parameter value change to a text property of another control, tracking inserted
	/// lengths per offset so later offsets can be shifted.
	/// </summary>
	public abstract class ParameterChangeApplierBaseImpl
		: IParameterChangeApplier
	{
		protected abstract void BeforeApplyChange(IParameterControl changedControl, string oldValue, string newValue);
		protected abstract void AfterApplyChange(IParameterControl changedControl, string oldValue, string newValue);

		protected class InsertionData
		{
			private IParameterControl parameterControl;
			private int length;

			public InsertionData(IParameterControl parameterControl, int length)
			{
				this.parameterControl = parameterControl;
				this.length = length;
			}
			public IParameterControl ParameterControl
			{
				get { return parameterControl; }
				set { parameterControl = value; }
			}
			public int Length
			{
				get { return length; }
				set { length = value; }
			}
		}

		#region Protected Members

		protected object affectedControl;
		protected string affectedPropertyName;
		/// <summary>
		/// The differences between this version the one of the last processing
		/// </summary>
		protected Dictionary<int, List<InsertionData>> insertions = 
			new Dictionary<int, List<InsertionData>>();

		#endregion

		#region Methods

		#region IParameterChangeApplier Implementation
		public virtual void ApplyChange(IParameterControl changedControl, string oldValue, string newValue)
		{
			BeforeApplyChange(changedControl, oldValue, newValue);
				DoApplyChange(changedControl, oldValue, newValue);
			AfterApplyChange(changedControl, oldValue, newValue);
		}

		#endregion

		#region Methods: Protected
		protected object AffectedControl
		{
			get { return affectedControl; }
			set { affectedControl = value; }
		}
		protected string AffectedPropertyName
		{
			get { return affectedPropertyName; }
			set { affectedPropertyName = value; }
		}
		#endregion

		#endregion

		#region Private Members
		/// <summary>
		/// Reads and writes the named property by reflection; yields an empty string and ignores
		/// writes when the control or property is absent.
		/// </summary>
		private string AffectedProperty
		{
			get
			{
				string result = string.Empty;

				if (affectedControl != null)
				{
					PropertyInfo pi = affectedControl.GetType().GetProperty(affectedPropertyName);
					if (pi != null)
					{
							result = Convert.ToString(pi.GetValue(AffectedControl, null));
					}
				}

				return result;
			}
			set
			{
				if (affectedControl != null)
				{
					PropertyInfo pi = affectedControl.GetType().GetProperty(affectedPropertyName);
					if (pi != null)
					{
						pi.SetValue(affectedControl, Convert.ToString(value), null);
					}
				}
			}
		}

		#endregion

		#region Protected Methods
		#region Abstract Methods
		/// <summary>
		/// Replaces oldValue with newValue at every offset the control lists; a null offset list
		/// leaves the text unchanged.
		/// </summary>
		protected virtual void DoApplyChange(IParameterControl parameterControl, string oldValue, string newValue)
		{
			if (parameterControl != null) 
			{
				// This is a little inconvenient fix to solve the fact that the insertions
				// are being done over a imcrementing string in length on each insertion.  The drawback
				// is that RichTextBoxes handle the indexing in different ways.  Therefore
				// we will have to create a little bit moree effort to separate what differs
				// from the ways the different TextBox implementations handle the ordering.

				if (parameterControl.AffectedOffsets == null) return;

				int i = 0;
				foreach (int offset in parameterControl.AffectedOffsets)
				{
					// Shifts the original offset by earlier replacements of this control and by
					// text inserted by other controls at or before it. Example: offset 10, second
					// occurrence, new value length 3, 5 chars from others gives 10 + 3 + 5 = 18.
					int realOffset = offset  + i * newValue.Length + GetInsertionsBeforeOffset(offset, parameterControl);
					// Compared against the current text length at the shifted position; offsets
					// past the end are skipped but still counted in i.
					if (realOffset + oldValue.Length <= AffectedProperty.Length)
					{
						AffectedProperty = AffectedProperty.Remove(realOffset, oldValue.Length);
						AffectedProperty = AffectedProperty.Insert(realOffset, newValue);
						if (insertions.ContainsKey(offset))
						{
							List<InsertionData> values = insertions[offset];
							InsertionData data = values.Find(delegate(InsertionData testee) { return testee.ParameterControl == parameterControl; });
							if (data != null)
							{
								data.Length = newValue.Length;
							}
							else
							{
								values.Add(new InsertionData(parameterControl, newValue.Length));
							}
						}
						else
						{
							List<InsertionData> values = new List<InsertionData>();
							values.Add(new InsertionData(parameterControl, newValue.Length));
							insertions.Add(offset, values);							
						}
					}
					i++;
				}
			}
		}	
		#endregion

		#region Utility methods
		/// <summary>
		/// Sums lengths inserted by other controls at offsets up to and including the given one;
		/// the control's own insertions are covered by the i term.
		/// </summary>
		private int GetInsertionsBeforeOffset(int offset, IParameterControl parameterControl)
		{
			int result = 0;
			foreach (int insertionOffset in insertions.Keys)
			{
				if (insertionOffset <= offset)
				{
					List<InsertionData> dataList = insertions[insertionOffset];
					foreach (InsertionData data in dataList)
					{	
						// Are we adding to the same control that we are changing?
						if (data.ParameterControl != parameterControl)
						{
							result += data.Length;
						}
					}
				}
			}
			return result;
		}
		#endregion
		#endregion
	}
}
