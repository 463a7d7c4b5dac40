/*
 * Decides whether a shuffled element pair counts as a block-level shuffle and, if so, removes the
 * stray closer from its parent. IsShuffledBlock first requires the shuffled key to be a
 * block-level tag. It then asks IsShuffledByBlock whether either scope list holds a block-level
 * element that the other lacks. Only when both tests pass does it edit the tree and return true.
 */
using System;
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;
using ParserCommon;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.HtmlDom.HtmlSoup.Scopers;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance
{
	public class ShuffledTagDetectorTolerantMatcher : HtmlShuffledTagMatcher
	{
		public override bool IsShuffledBlock( KeyValuePair<List<HtmlElement>, List<HtmlElement>> shuffleScopes, KeyValuePair<HtmlElement, HtmlElement> shuffled )
		{
			if ( !Globals.TAG_CONTAINMENT_INFO.IsBlockLevelTag( shuffled.Key.Name ) )
				return false;
			if ( !IsShuffledByBlock( shuffleScopes.Key, shuffleScopes.Value ) )
				return false;
			
			// The last element of the value scope is taken as the closer and the one before it as
			// that closer's parent, so this needs at least two entries.
			RemoveCloser( shuffleScopes.Value[shuffleScopes.Value.Count - 1], shuffleScopes.Value[shuffleScopes.Value.Count - 2] );
			return true;
		}

		bool IsShuffledByBlock( List<HtmlElement> Key, List<HtmlElement> Value )
		{
			if ( HasBlockTagOnlyInFirst( Key, Value ) )
				return true;

			if ( HasBlockTagOnlyInFirst( Value, Key ) )
				return true;

			return false;
		}

		bool HasBlockTagOnlyInFirst( List<HtmlElement> First, List<HtmlElement> Second )
		{
			// The loop stops before First's last element, so the final entry is never tested.
			for ( int i = 0; i < First.Count - 1; i++ )
				if ( Globals.TAG_CONTAINMENT_INFO.IsBlockLevelTag( First[i].Name ) && !Second.Contains( First[i] ) )
					return true;

			return false;
		}

		void RemoveCloser( HtmlElement Closer, HtmlElement ParentOfCloser )
		{
			// This removes the first child whose end tag equals the closer's end tag. If no child
			// matches, FindIndex gives -1, and that value is passed on unchanged.
			ParserUtilities.RemoveElement( ParentOfCloser.Children, ParentOfCloser.Children.FindIndex( e => e.GetEndTag.Equals( Closer.GetEndTag ) ) );
		}
	}
}
