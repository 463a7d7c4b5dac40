/*
 * Navigator base giving syntax-fix subclasses one list to append text changes to while walking the
 * tree. Callers read the list afterwards through Changes.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class BaseSyntaxFixNavigator : SimpleAstNavigator
    {
		private List<AbstractTextChange> changes = new List<AbstractTextChange>();
        public BaseSyntaxFixNavigator(MessagingManager msgManager)
            : base(msgManager)
        {

        }

        public List<AbstractTextChange> Changes
        {
            get { return changes; }
        }
    }
}
