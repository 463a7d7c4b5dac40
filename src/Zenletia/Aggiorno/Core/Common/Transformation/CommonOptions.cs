/*
 * Holds two options: a show-explain flag defaulting to true and a category list. GetOption answers
 * by building the full default dictionary from the base class on every call.
 */
using System;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.ComponentModel;
using System.Drawing.Design;


namespace Zenletia.Aggiorno.Core.Common.Transformation
{
    public class CommonOptions : BaseTransformationArgs, ITransformationOptions
    {
        [DisplayName("Show explain dialog")]
        [AggiornoArgumentName("showExplain")]
        [Category("Common")]
        [AggiornoArgumentDescription("Shows the explain dialog")]
        [DefaultValue("true")]
        [Description("Show explain dialog")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentDefaultValue("true")]
        public virtual bool ShowExplain
        {
            get
            {
                return showExplain;
            }
            set
            {
                showExplain = value;
            }
        }

        /// <summary>
        /// Starts true, matching the DefaultValue attributes on ShowExplain.
        /// </summary>
        bool showExplain = true;

        [TypeConverter(typeof(CategoriesConverter))]
        [AggiornoArgumentName("categories")]
        [DisplayName("Categories")]
        [Description("Categories")]
        [Category("Common")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentDescription("Aggiorno Transformation Categories")]
        public virtual String[] Categories
        {
            get
            {
                return categories;
            }
            set
            {
                categories = value;
            }
        }

        /// <summary>
        /// Null until set, in which case GetOption reports categories as an empty string.
        /// </summary>
        string[] categories;


        public CommonOptions()
        {

        }

        #region ITransformationOptions Members

        public object GetOption(string optionName)
        {
            object result = null;

            // Lookup is by argument name. GetOption("showExplain") gives True, in bool's ToString
            // casing, while GetOption("ShowExplain") falls to the empty-string branch.
            var dictionary = CreateDefaultParameters();

            if (dictionary.ContainsKey(optionName))
            {
                result = dictionary[optionName];
            }
            else
            {
                // Unknown names give an empty string rather than null.
                result = String.Empty;
            }

            return result;
        }

        #endregion
    }
}
