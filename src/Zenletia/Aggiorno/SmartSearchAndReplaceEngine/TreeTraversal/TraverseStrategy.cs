/*
 * Tree traversal orders; DepthFirst is an alias sharing Preorder's value.
 */
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal
{
	public enum TraverseStrategy
	{
		BreadthFirst,
		Preorder,
		DepthFirst = Preorder
	}
}
