/*
 * Keeps a case-sensitive dictionary from lowercased directive tag names to a directive name. Every
 * entry but the master type one maps to "aspNetPageDirective".
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public class AspNetDirectives
	{
		#region Fields
		Dictionary<string, string> directiveNames = new Dictionary<string, string>();
		#endregion
		#region Constructors
		public AspNetDirectives()
		{
            // Keys are stored lowercased, so lookups through IsAspNetDirective or the indexer only
            // match lowercase tag names.
            directiveNames["aspNetPageDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetControlDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetImportDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetImplementsDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetRegisterDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetAssemblyDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetMasterDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetHandlerDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetTypeDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetOutputCacheDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetReferenceDirective".ToLower()] = "aspNetPageDirective";
            directiveNames["aspNetMasterTypeDirective".ToLower()] = "aspNetMasterTypeDirective";
		}
        #region Query Methods
        /// <summary>
        /// The lookup is exact, so a tag such as "aspNetPageDirective" in mixed case returns false.
        /// </summary>
        public bool IsAspNetDirective(string tagName)
        {
            return directiveNames.ContainsKey(tagName);
        }
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Reading an unknown key throws KeyNotFoundException; writing adds the key or replaces its
		/// value.
		/// </summary>
		public string this[string key]
		{
			get
			{
				return directiveNames[key];
			}
			set
			{
				directiveNames[key] = value;
			}
		}
		#endregion
	}


}
