using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Edits the arguments of a transformation in a ParametersDialog: one text box per argument,
    /// filled with its default value. The values are valid when the arguments can load them.
    /// </summary>
    public class ParametersControl : UserControl, IParametersControl
    {
        private readonly ITransformationArgs arguments;
        private readonly Dictionary<string, TextBox> valueBoxes = new Dictionary<string, TextBox>();

        public ParametersControl(ITransformationArgs arguments)
        {
            this.arguments = arguments;
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            foreach (KeyValuePair<string, string> parameter in arguments.CreateDefaultParameters())
            {
                Label name = new Label();
                name.Text = parameter.Key;
                name.AutoSize = true;
                name.Anchor = AnchorStyles.Left;
                TextBox value = new TextBox();
                value.Name = parameter.Key;
                value.Text = parameter.Value;
                value.Dock = DockStyle.Fill;
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.Controls.Add(name, 0, valueBoxes.Count);
                table.Controls.Add(value, 1, valueBoxes.Count);
                valueBoxes.Add(parameter.Key, value);
            }
            // The last row takes the rest of the height, so the arguments stay at the top.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowCount = valueBoxes.Count + 1;
            Controls.Add(table);
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The values typed, by argument name.
        /// </summary>
        public IDictionary<string, string> Parameters
        {
            get
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                foreach (KeyValuePair<string, TextBox> valueBox in valueBoxes)
                {
                    parameters.Add(valueBox.Key, valueBox.Value.Text);
                }
                return parameters;
            }
        }

        /// <summary>
        /// Loads the values into the arguments; a value they cannot read (a flag that is not
        /// true or false, an unknown choice) makes the values invalid.
        /// </summary>
        public new bool Validate()
        {
            try
            {
                arguments.LoadFromDictionary((Dictionary<string, string>)Parameters);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
