/*
 * Defines closers for TABLE, CENTER, CODE and ACRONYM, each a small HtmlSingleTagCloser subclass
 * that only supplies data to its base: the tag name it matches in Pattern, the names in
 * TagsThatCloseContext and, for CODE and ACRONYM, a TagBlocksThatCloseContext list. GetNewInstance
 * lets the base produce a fresh object of the same concrete type. Every getter builds a new array
 * per call, so changing one returned array affects no later call.
 */
namespace ASPNETParser
{
namespace HtmlDom
{
namespace HtmlSoup.CloserVisitors
{
using HtmlStructure;

public class HtmlTABLECloser : HtmlSingleTagCloser
{
	public override string[] Pattern {
		get {
			return new string[] {"TABLE"};
		}
	}

	public override string[] TagsThatCloseContext {
		get {
			return new string[] {};
		}
	}

	public override HtmlCollector GetNewInstance()
	{
		return new HtmlTABLECloser();
	}
}
public class HtmlCENTERCloser : HtmlSingleTagCloser
{
	public override string[] Pattern {
		get {
			return new string[] {"CENTER"};
		}
	}

	public override string[] TagsThatCloseContext {
		get {
			return new string[] {};
		}
	}

	public override HtmlCollector GetNewInstance()
	{
		return new HtmlCENTERCloser();
	}
}
public class HtmlCODECloser : HtmlSingleTagCloser
{
	public override string[] Pattern 
	{
		get 
		{
			return new string[] {"CODE"};
		}
	}

	public override string[] TagsThatCloseContext 
	{
		get
		{
			// CODE lists its own name here and TABLE as a block name, unlike TABLE and CENTER,
			// whose lists are empty.
			return new string[] {"CODE"};
		}
	}

	public override string[] TagBlocksThatCloseContext 
	{
		get
		{
			return new string[] {"TABLE"};
		}
	}

	public override HtmlCollector GetNewInstance()
	{
		return new HtmlCODECloser();
	}
}
public class HtmlACRONYMCloser : HtmlSingleTagCloser
{
	public override string[] Pattern 
	{
		get 
		{
			return new string[] {"ACRONYM"};
		}
	}

	public override string[] TagsThatCloseContext 
	{
		get
		{
			return new string[] {"ACRONYM"};
		}
	}

	public override string[] TagBlocksThatCloseContext 
	{
		get
		{
			return new string[] {"TABLE"};
		}
	}

	public override HtmlCollector GetNewInstance()
	{
		return new HtmlACRONYMCloser();
	}
}
}
}
}
