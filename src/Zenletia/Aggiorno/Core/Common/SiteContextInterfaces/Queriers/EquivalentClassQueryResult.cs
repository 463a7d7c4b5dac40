/*
 * Carries the outcome of looking for a CSS class equivalent to a style: found, with the class name
 * and the resource holding it, or not found. The private setters keep the values fixed once a
 * factory method has set them.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    /// <summary>
    /// A class that holds information about equivalent class found for a given style.
    /// </summary>
    [Serializable()]
    public class EquivalentClassQueryResult
    {
        private bool found;
        private string className;
        private string cssResourceName;

        public static EquivalentClassQueryResult CreateFoundClass(
            string className, string resource)
        {
            EquivalentClassQueryResult result = new EquivalentClassQueryResult();
            result.found = true;
            result.className = className;
            result.cssResourceName = resource;
            return result;
        }

        public static EquivalentClassQueryResult CreateNotFound()
        {
            // Class name and resource stay null here, so check Found before reading them.
            EquivalentClassQueryResult result = new EquivalentClassQueryResult();
            result.found = false;
            return result;
        }

        public bool Found
        {
            get { return found; }
            private set { found = value; }
        }

        public string ClassName
        {
            get { return className; }
            private set { className = value; }
        }

        public string CssResourceName
        {
            get { return cssResourceName; }
            private set { cssResourceName = value; }
        }
    }
}
