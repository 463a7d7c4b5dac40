using ParserCommon;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser
{
	namespace HtmlDom
	{
		/// <summary>
		/// The idea is to collect all tag where this is no match for it's close tag.
		/// If the tag has a match, then it's closes in the same nesting.  Imagine this :
		///		<div><pre>Some Text between div and pre</pre></div>
		/// The tags can be grouped like this:
		///		<div> SomeText </div>
		///	This is simply not a very usefull feature because it can collides with other
		///	HtmlCollectors so the option is to keep track of their nesting as well.
		///	So the new code will look like this :
		///		<div>
		///			<pre> SomeText </pre>
		///		</div>
		///		
		/// Thus, the result should be something with this form:
		/// 1)	<BodyBlock Id="BodyBlock_1" type="BodyBlock">\n
		///	2)	\n
		///	3)	<FormBlock Id="FormBlock_1" type="FormBlock">\n
		///	4)	\n
		///	5)	<input Id="input_1" type="input" type="text" name="zipCode" size="10">\n
		///	6)	\n
		///	7)	<input Id="input_2" type="input" type="Submit" value="Do It">\n
		///	8)	<% If Not IsPostBack = True Then%>\n
		///	9)	<img Id="img_1" type="img" src="imguses/VhhImage.gif" width="590" height="99">\n
		///	10)	\n
		///	11)	<% Else%>\n
		///	12)	\n
		///	14)	<Unknown_Tag Id="Unknown__Tag_1" type="Unknown_Tag" FormattedHTML="span" Src="<span align="center" style="color:Blue">You are ready to go!</span>" />\n
		///	15)	<% End If%>\n
		///	16)	</FormBlock>\n
		///	17)	</BodyBlock>
		/// 
		/// What this collector does, is to take the asp Scoping to step on the
		/// Html Tags, for example:
		/// 	<table> <% If True Then %> </table> <% End If %>
		/// In this example the matching will be Opentag = "<table>", EndTag = "</table>"
		/// But the correct thing is to matching with the ASP code. Something like this :
		/// 
		///     <table> <% If True Then %> </table> <% End If %> 
		///     
		///     ----------   SCOPING for If  ------------------
		///              ***************************
		///     ----------------------------------------
		///     
		///         <<FIRST BLOCK TAG>>
		///             -------------------
		///             <<MATCHING>>
		///             /*************************/
		///             ------------------------------
		///             
		///             
		///             
		///     ----------   NO SCOPING FOR TABLE  ---------- NOT CORRECT
		///              ********    
		///     ---------------------
		/// </summary>
		public class HtmlFirstBlockTagCollector : HtmlVisitor {

			/// <summary>
			/// Eventualy will have the first block-tag seen  
			/// </summary>
			private HtmlElement firstTagBlockFound = Tag_Null_Values.DEFAULT_NULL;
			/// <summary>
			/// The place where the matched block tag ends
			/// </summary>
			private ILocation endLocation = Location_Null_Values.DEFAULT_NULL;

			/// <summary>
			/// After visit all the tags, the tags eventually stored in
			/// FirstTagBlockFound, will be thos contained in a TagBlock
			/// </summary>
			/// <param name="t"></param>
			public override void Visit(TagBlock t) 
			{
				// Ends at the closing tag's final location so the recorded span covers the whole
				// block; ClosingTag must not be null.
				SetFirstTagBlockFound(t, t.ClosingTag.FinalLocation);
			}

			/// <summary>
			/// If the tag has no close tag then it's good enough
			/// </summary>
			/// <param name="t"></param>
			public override void Visit(Tag t) 
			{
				// Only tags with Empty set are recorded, because they have no end tag to look for.
				if(!t.Empty)
					return;
				SetFirstTagBlockFound(t,t.FinalLocation);
			}

			private HtmlElement FirstTagBlockFound
			{
				get { return firstTagBlockFound; }
			}

			/// <summary>
			/// The first call wins and later tags are ignored. The comparison with DEFAULT_NULL is
			/// by reference, so the field must start as that same instance.
			/// </summary>
			private void SetFirstTagBlockFound(HtmlElement element, ILocation endLoc)
			{
				if(firstTagBlockFound != Tag_Null_Values.DEFAULT_NULL)
					return;
				firstTagBlockFound = element;
				EndLocation = endLoc;
			}

			public ILocation EndLocation
			{
				get { return endLocation;  }
				set { endLocation = value; }
			}

			/// <summary>
			/// Runs the base walk first and then keeps the result only if the found element is the
			/// document's first top-level element. An empty document, or a first block found deeper
			/// in the tree, resets both fields to their null values.
			/// </summary>
			public override void Visit(HtmlStructure.HtmlDocument d)
			{
				base.Visit(d);
				// Size is checked first, so Elements[0] is never read on an empty list.
				if (d.Elements.Size() == 0 || FirstTagBlockFound != d.Elements.Elements[0])
				{
					firstTagBlockFound = Tag_Null_Values.DEFAULT_NULL;
					endLocation = Location_Null_Values.DEFAULT_NULL;
				}
			}
		}
	}
}
