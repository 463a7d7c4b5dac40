/*
 * Exception type carrying only a message, handed unchanged to Exception.
 */
using System;

namespace ASPNETParser
{
namespace HtmlDom
{

public class FatalError: Exception {
	public FatalError(string m): base(m) {}
}
}
}
