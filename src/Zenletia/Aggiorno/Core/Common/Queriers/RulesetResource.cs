/*
 * Holds a list of CSS rulesets with the kind of location they came from, exposing both through
 * `IRulesetResource`.
 */
using System;
using System.Collections.Generic;

using Zenletia.Aggiorno.CSS;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces;

namespace Zenletia.Aggiorno.Core.Common.Queriers {
    public class RulesetResource : IRulesetResource {
        #region RulesetResource Data

        private List<Ruleset> rulesets;
        private LocationKind location;
        private String cssResource;

        #endregion

        #region RulesetResource Constructor

        /// <summary>
        /// Keeps the caller's list by reference, so later changes to that list show through
        /// `Rulesets`; `cssResource` is not assigned here.
        /// </summary>
        public RulesetResource(List<Ruleset> _rulesets, LocationKind _locationKind) {
            this.rulesets = _rulesets;
            this.location = _locationKind;
        }

        #endregion

        #region RulesetResource Properties

        public List<Ruleset> Rulesets {
            get { return rulesets; }
        }

        public LocationKind Location {
            get { return location; }
        }

        public String CssResource {
            get { return cssResource; }
        }


        #endregion
    }
}
