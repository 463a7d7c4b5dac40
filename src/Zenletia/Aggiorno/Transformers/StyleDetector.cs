/*
 * Decides whether a set of nodes can be styled: true only when the array is non-empty and no
 * node's lowercased name is in the fixed set of non-stylable tag names, which the static
 * constructor fills once.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Collections;

namespace Zenletia.Aggiorno.Transformers
{
    public static class StyleDetector
    {
        private static HashSet<string> nonStylableTags;

        public static bool Detect(XmlNode[] code)
        {
            if (code.Length > 0)
            {
                return Array.TrueForAll(code, node => !StyleDetector.nonStylableTags.Contains(node.Name.ToLower()));
            }
            else
            {
                return false;
            }            
        }

        static StyleDetector()
        {
            StyleDetector.nonStylableTags = new HashSet<string>();
            StyleDetector.nonStylableTags.AddRange(new string[]{
                "comment","base","basefont","head","html","link","style","script","unknown"
            });
        }
    }
}
