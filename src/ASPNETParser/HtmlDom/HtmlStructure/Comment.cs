/*
 * HTML element for markup of the form <! text >, keeping only the text between the delimiters.
 * Name is the fixed "<!", and ToString rebuilds the markup by putting both delimiters back.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class Comment : HtmlElement
    {
        #region Fields (1) 

        private string comment;

        #endregion Fields 

        #region Constructors (1) 

        public Comment(string c)
        {
            comment = c;
        }

        #endregion Constructors 

        #region Properties (2) 

        public override string Name
        {
            get { return "<!"; }
        }

        /// <summary>
        /// Property that holds the text of the comment ( think in "<[expression]>" where expression 
        /// can be "!-- --" or ... ).
        /// </summary>
        public string CommentText
        {
            get { return comment; }
            set { comment = value; }
        }

        #endregion Properties 

        #region Methods (6) 

        // Public Methods (6) 

        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }

        public override HtmlElement Clone()
        {
            // The clone gets the same text and the values SafeInstance returns for both locations.
            return new Comment(comment) { StartLocation = StartLocation.SafeInstance(), FinalLocation = FinalLocation.SafeInstance() };
        }

        public int Length()
        {
            // Three covers the two characters of "<!" plus the closing ">": text "-- a --" of
            // length 7 gives 10, the length of ToString's result.
            return 3 + comment.Length;
        }

        public override string ToString()
        {
            return "<!" + comment + ">";
        }

        #endregion Methods 
    }
}
