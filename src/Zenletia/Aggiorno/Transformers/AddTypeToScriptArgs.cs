/*
 * Defines the script type argument for the type fix and the four ScriptType values it can take.
 * The property is published as attributeValue. AddTypeToScript parses that value back by member
 * name, so the Description strings on the enum play no part in the parse.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
using System;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers
{
	[AggiornoRequiredArgument]
	public class AddTypeToScriptArgs : BaseTransformationArgs
	{
		private ScriptType type;
		[DefaultValue("")]
		[AggiornoArgumentDefaultValue("")]
		[Description("Script Type")]
		[AggiornoArgumentName("attributeValue")]
		[AggiornoArgumentDescription("Type")]
		[DisplayName("Type")]
		[AggiornoRequiredArgument]
		public ScriptType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}		
	}

	/// <summary>
	/// GetAttributeValue appends the lower-case form of each member name, so each Description here
	/// matches the suffix written after text/.
	/// </summary>
	public enum ScriptType
	{
		
		[Description("javascript")]
		JavaScript,

		[Description("vbscript")]
		VbScript,
		
		[Description("ecmascript")]
		EcmaScript,

		[Description("jscript")]
		JScript
	}
}
