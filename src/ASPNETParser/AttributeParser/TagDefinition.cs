namespace ASPNETParser {
    namespace AttributeParser {
  /// <summary>
  /// Holds three names: the tag that declares the reference, the tag it points to, and the
  /// attribute on the declaring tag.
  /// </summary>
  public class TagDefinition {
	private string tagDecl;
	private string tagRef;
	private string attrRef;

	public TagDefinition(string tagDecl, string tagRef, string attrRef) {
	  this.TagDecl = tagDecl;
	  this.TagRef = tagRef;
	  this.AttrRef = attrRef;
	}

			/// <summary>
			/// The referer's tag name
			/// </summary>
			public string TagDecl 
			{
				get { return tagDecl;    }
				set { tagDecl = value; }
			}
			/// <summary>
			/// The referenced tag name
			/// </summary>
			public string TagRef
			{
				get { return tagRef;     }
				set { tagRef = value;   }
			}
			/// <summary>
			/// The referenced attribute's name (the referer is TagDecl)
			/// </summary>
			public string AttrRef
			{
				get { return attrRef;    }
				set { attrRef = value;  } 
			}
  }
    }
}
