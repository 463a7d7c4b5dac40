/*
 * Holds a message's category, name and description, set at construction and read through getters
 * only; the two-argument constructor uses Category.INFO, and Url is always the empty string, as
 * nothing here assigns it another value.
 */
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// A message shown in the MessageDialog: a name and its description.
    /// </summary>
    public class AggiornoMessage : IMessage
    {
        /// <summary>
        /// All four fields are assigned only in the constructor, so a message does not change once
        /// made.
        /// </summary>
        private Category category;
        private string name;
        private string description;
        private string url;

        public AggiornoMessage(string name, string description)
            : this(Category.INFO, name, description)
        {
        }

        public AggiornoMessage(Category category, string name, string description)
        {
            this.category = category;
            this.name = name;
            this.description = description;
            this.url = string.Empty;
        }

        public Category Category
        {
            get { return category; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        public string Url
        {
            get { return url; }
        }
    }
}
