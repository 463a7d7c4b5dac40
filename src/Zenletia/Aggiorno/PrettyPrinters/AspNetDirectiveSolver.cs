/*
 * Maps the node names that stand for ASP.NET directives to their bare directive keywords. The
 * constructor fills an AspNetDirectives table with twelve fixed pairs, and ResolveDirectiveName
 * looks a node name up in that table.
 */
using System;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    /// <summary>
    /// This class returns
    /// Page|Control|Import|Implements|Register|Assembly|Master|MasterType|Handler|Type|OutputCache|Reference
    /// </summary>
    public class AspNetDirectiveSolver
    {
        private readonly AspNetDirectives directiveNames;

        public AspNetDirectiveSolver()
        {
            directiveNames = new AspNetDirectives();

            directiveNames["aspNetPageDirective"] = "Page";
            directiveNames["aspNetControlDirective"] = "Control";
            directiveNames["aspNetImportDirective"] = "Import";
            directiveNames["aspNetImplementsDirective"] = "Implements";
            directiveNames["aspNetRegisterDirective"] = "Register";
            directiveNames["aspNetAssemblyDirective"] = "Assembly";
            directiveNames["aspNetMasterDirective"] = "Master";
            directiveNames["aspNetMasterTypeDirective"] = "MasterType";
            directiveNames["aspNetHandlerDirective"] = "Handler";
            directiveNames["aspNetTypeDirective"] = "Type";
            directiveNames["aspNetOutputCacheDirective"] = "OutputCache";
            directiveNames["aspNetReferenceDirective"] = "Reference";
        }

        public string ResolveDirectiveName(string nodeName)
        {
            // The lookup is an exact match on the node name, so "aspNetMasterTypeDirective" yields
            // "MasterType". A name outside the twelve keys gets whatever the AspNetDirectives
            // indexer returns for an absent key.
            return directiveNames[nodeName];
        }
    }
}
