/*
 * Wraps the Microsoft.Licensing SLP runtime to activate Aggiorno and to remove its installed
 * licenses. A single runtime is created on first use and reused. Each operation opens a session
 * for the product name and version if none is open, does its work, and then closes the session.
 * Activate picks the key according to the form's license type. UninstallLicenses uninstalls every
 * license the runtime returns for the product.
 */
using System;
using Microsoft.Licensing;

namespace AggiornoSetup
{   
    public enum MessageFormButtons
    {
        Close,
        RetryLater
    }

    public enum LicenseType
    {
        Trial,
        Full
    }

    /// <summary>
    /// Supplies the license type, and for a Full license the activation key that Activate passes
    /// on.
    /// </summary>
    public interface IActivationForm
	{
		LicenseType LicenseType { get; }
		string ActivationKey { get; }
	}

    public static class SLPLicenseManager
    {
        #region Constants
        private static string PermutationShortId = "YOUR_PERMUTATION_SHORT_ID";
        private static string ProductName = "Aggiorno";
        private static string ProductVersion = "1.0";
        #endregion

        private static ISLMRuntime slmRuntime;
        /// <summary>
        /// Built lazily from a factory configured with PermutationShortId and cached in slmRuntime.
        /// An InvalidOperationException is thrown if the factory yields no runtime, and the next
        /// access then tries again.
        /// </summary>
        private static ISLMRuntime SLMRuntime
        {
            get
            {
                if (slmRuntime == null)
                {
                    // Instantiate SLMRuntimeFactory
                    SLMRuntimeFactory factory = new SLMRuntimeFactory();
                    if (factory == null)
                    {
                        throw new InvalidOperationException("Could not create SLP runtime factory");
                    }
                    else
                    {
                        factory.PermutationShortId = PermutationShortId;

                        // Create an SLP runtime instance using SLP Runtime factory
                        slmRuntime = factory.CreateSLMRuntime();
                        if (slmRuntime == null)
                        {
                            throw new InvalidOperationException("Could not create SLP runtime");
                        }
                    }
                }
                return slmRuntime;
            }
        }

        /// <summary>
        /// Trial takes its key from RequestTrialActivationKey and Full takes the form's key. Any
        /// other value leaves the empty string, which is still passed on to ActivateAggiorno.
        /// </summary>
        public static void Activate(IActivationForm activationForm)
		{
			string activationKey = string.Empty;
			if(activationForm.LicenseType == LicenseType.Trial)
			{
				activationKey = RequestTrialActivationKey();
			}
			else if(activationForm.LicenseType == LicenseType.Full)
			{
				activationKey = activationForm.ActivationKey;
			}

			ActivateAggiorno(activationKey);
		}

        private static string RequestTrialActivationKey()
        {
            string activationKey = string.Empty;            
            return activationKey;
        }

        /// <summary>
        /// If OpenSession leaves no open session, the method returns without activating or
        /// reporting anything.
        /// </summary>
        private static void ActivateAggiorno(string activationKey)
        {
            if (!SLMRuntime.IsSessionOpen)
            {
                SLMRuntime.OpenSession(ProductName, ProductVersion);
            }
            if (SLMRuntime.IsSessionOpen)
            {
                IActivationClient activationClient = SLMRuntime.Activation.
                    CreateActivationClient(ProductName, ProductVersion);
                                         
                if (activationClient == null)
                {
                    throw new InvalidOperationException("Could not create SLP activation client");
                }
                // The key goes to the activation client with an empty second argument, and the
                // session is closed only after Activate returns.
                activationClient.Activate(activationKey, string.Empty);
                SLMRuntime.CloseSession();
            }
        }

        /// <summary>
        /// Licenses are fetched with false as the third GetLicenses argument. A null licenses
        /// object or a null or empty collection means nothing is uninstalled, but an opened session
        /// is still closed.
        /// </summary>
        public static void UninstallLicenses()
        {
            if (!SLMRuntime.IsSessionOpen)
            {
                SLMRuntime.OpenSession(ProductName, ProductVersion);
            }
            if (SLMRuntime.IsSessionOpen)
            {
                ISLMLicenses licensesMgmt = SLMRuntime.Licenses;
                if (licensesMgmt != null)
                {
                    ILicenseCollection licenses = licensesMgmt.
                        GetLicenses(ProductName, ProductVersion, false);

                    if (licenses != null && licenses.Count > 0)
                    {
                        foreach (ILicense license in licenses)
                        {
                            license.Uninstall();
                        }
                    }
                }
                SLMRuntime.CloseSession();
            }
        }
    }
}
