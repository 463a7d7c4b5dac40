/*
 * Holds the options for the deprecated-elements tidy: five boolean switches that each default to
 * true. Each switch is described for a property grid through System.ComponentModel attributes and
 * tagged with an AggiornoArgumentName equal to its property name. Four of them are ordinary
 * read-write flags. AddXhtmlDoctype is hidden from browsing, marked read-only and ignores
 * assignment, so it always reads true.
 */
using System;
using System.ComponentModel;
using Zenletia.Aggiorno.Core.Common.Transformation;

namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// TidyDeprecatedElementsArgs
    /// </summary>
    [Serializable()]
    [AggiornoRequiredArgument()]
    public class TidyDeprecatedElementsArgs : CommonOptions
    {
        /// <summary>
        /// Never reassigned, because the AddXhtmlDoctype setter discards its value, so the getter
        /// always returns this initial true.
        /// </summary>
        private bool addXhtmlDoctype = true;

        /// <summary>
        /// Defaults to true and changes only through the FixDeprecatedAttributes setter.
        /// </summary>
        private bool fixDeprecatedAttributes = true;

        /// <summary>
        /// Defaults to true; the center and font switches below are kept in separate fields, so
        /// clearing this one leaves them as they are.
        /// </summary>
        private bool fixDeprecatedElements = true;

        /// <summary>
        /// Defaults to true and is set only through FixDeprecatedElementsCenter, independently of
        /// the other deprecated-element switches.
        /// </summary>
        private bool fixDeprecatedElementsCenter = true;

        /// <summary>
        /// Defaults to true and is set only through FixDeprecatedElementsFont, independently of the
        /// other deprecated-element switches.
        /// </summary>
        private bool fixDeprecatedElementsFont = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public TidyDeprecatedElementsArgs() : base()
        {
        }

        /// <summary>
        /// Establece la declaracion XHTML en el DOCTYPE.
        /// </summary>
        [AggiornoArgumentName("AddXhtmlDoctype")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Declare DOCTYPE")]
        [Category("DOCTYPE compliance")]
        [Description("Make sure the page correctly declares its DOCTYPE as XHTML 1.0 Transitional. All modern browsers require a correct DOCTYPE declaration in order to uniformly render a webpage.   NOTE: If DOCTYPE had not been correctly declared (or not declared at all), rendering behavior could be affected. THIS OPTION CANNOT BE TOGGLED.")]
        [AggiornoRequiredArgument()]
        public bool AddXhtmlDoctype
        {
            // Returns the backing field, which holds true from construction onward.
            get
            {
                return this.addXhtmlDoctype;
            }

            // Assignments run without error but change nothing, so code that sets every property
            // still cannot turn this option off.
            set
            {
            }
        }

        /// <summary>
        /// Corrige las etiquetas de atributos de XHTML translacionales
        /// que son ya obsoletas en HTML4.
        /// </summary>
        [AggiornoArgumentName("FixDeprecatedAttributes")]
        [DisplayName("Update deprecated attributes")]
        [Category("Deprecated elements")]
        [Description("Style-geared attributes are  replaced by inline CSS. Others, when possible, will be replaced by compatible XHTML alternatives. Supported attributes include: ALIGN, BACKGROUND, SIZE, NOSHADE, BORDER, VSPACE, HSPACE, TYPE, NOWRAP, WIDTH, HEIGHT and TEXT.")]
        [AggiornoRequiredArgument()]
        public bool FixDeprecatedAttributes
        {
            get
            {
                return this.fixDeprecatedAttributes;
            }

            set
            {
                // Stores the value as given; no check ties it to the other switches.
                this.fixDeprecatedAttributes = value;
            }
        }

        /// <summary>
        /// Corrige el uso de las etiquetas obsoletas en XHTML translacional.
        /// </summary>
        [AggiornoArgumentName("FixDeprecatedElements")]
        [DisplayName("Update other deprecated tags")]
        [Category("Deprecated elements")]
        [Description("Style-geared tags will be replaced by inline CSS. Others, when possible, will be replaced by compatible XHTML alternatives. Supported tags include: IMAGE, BLINK, DIR, LISTING, MENU and NOBR.")]
        [AggiornoRequiredArgument()]
        public bool FixDeprecatedElements
        {
            get
            {
                return this.fixDeprecatedElements;
            }

            set
            {
                // Stores the value as given; nothing here changes the center or font switches
                // along with it.
                this.fixDeprecatedElements = value;
            }
        }

        /// <summary>
        /// Corrige el uso de las etiquetas obsoletas en XHTML translacional a nivel de atributos.
        /// </summary>
        [AggiornoArgumentName("FixDeprecatedElementsCenter")]
        [DisplayName("Replace CENTER tag by inline CSS")]
        [Category("Deprecated elements")]
        [Description("The deprecated CENTER tag is replaced by inline CSS code. This style could later be extracted to an external stylesheet.  Aggiorno can help with the style extraction using the 'Extract and Merge Inline Style' Aggiorno transformation.")]
        [AggiornoRequiredArgument()]
        public bool FixDeprecatedElementsCenter
        {
            get
            {
                return this.fixDeprecatedElementsCenter;
            }

            set
            {
                // Stores the value as given, independently of FixDeprecatedElements.
                this.fixDeprecatedElementsCenter = value;
            }
        }

        /// <summary>
        /// Corrige el uso de las etiquetas obsoletas en XHTML translacional a nivel de atributos.
        /// </summary>
        [AggiornoArgumentName("FixDeprecatedElementsFont")]
        [DisplayName("Replace FONT tag by inline CSS")]
        [Category("Deprecated elements")]
        [Description("The deprecated FONT tag is replaced by inline CSS code. This style could later be extracted to an external stylesheet by using the 'Extract and Merge Inline Style' Aggiorno transformation.")]
        [AggiornoRequiredArgument()]
        public bool FixDeprecatedElementsFont
        {
            get
            {
                return this.fixDeprecatedElementsFont;
            }

            set
            {
                // Stores the value as given, independently of FixDeprecatedElements.
                this.fixDeprecatedElementsFont = value;
            }
        }
    }
}
