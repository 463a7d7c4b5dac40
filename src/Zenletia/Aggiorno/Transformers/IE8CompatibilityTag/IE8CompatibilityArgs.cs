/*
 * Holds the one option of the IE8 compatibility transformation. That option is the MetaType value
 * set through MetaTag, and its attributes give the property's display name, description, category
 * and argument name.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
using System;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers.IE8CompatibilityTag
{
    [Serializable]
    [AggiornoRequiredArgument]
    public class IE8CompatibilityArgs : CommonOptions
    {        
        #region Properties
        /// <summary>
        /// Starts as IE_EmulateIE7 and keeps that value until the setter replaces it.
        /// </summary>
        private MetaType metaTag = MetaType.IE_EmulateIE7;  

        [AggiornoRequiredArgument]
        [Description("Choose the value of the Meta Tag or choose to Remove it")]
        [DisplayName("Compatibility tag value")]
        [AggiornoArgumentName("MetaTag")]
        [Category("Parameters")]
        public MetaType MetaTag
        {
            get { return metaTag; }
            set { metaTag = value; }
        }        
        #endregion
    }
}
