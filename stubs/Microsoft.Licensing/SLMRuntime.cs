// Stands in for Microsoft.Licensing, the licence runtime (Software Licensing and Protection
// services) that 004 SLPLicenseManager activates and uninstalls licences through. The runtime is
// not served; this stand-in has no licence server behind it: activation always refuses and no
// licence is ever found.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Licensing
{
    public interface ISLMRuntime
    {
        bool IsSessionOpen { get; }
        void OpenSession(string productName, string productVersion);
        void CloseSession();
        ISLMActivation Activation { get; }
        ISLMLicenses Licenses { get; }
    }

    public interface ISLMActivation
    {
        IActivationClient CreateActivationClient(string productName, string productVersion);
    }

    public interface IActivationClient
    {
        void Activate(string activationKey, string proxy);
    }

    public interface ISLMLicenses
    {
        ILicenseCollection GetLicenses(string productName, string productVersion, bool includeExpired);
    }

    public interface ILicenseCollection : IEnumerable<ILicense>
    {
        int Count { get; }
    }

    public interface ILicense
    {
        void Uninstall();
    }

    public class SLMRuntimeFactory
    {
        public string PermutationShortId { get; set; }

        public ISLMRuntime CreateSLMRuntime()
        {
            return new SLMRuntime(PermutationShortId);
        }
    }

    /// <summary>
    /// A runtime with no licence server: sessions open and close, activation is refused and the
    /// licence store is empty.
    /// </summary>
    internal class SLMRuntime : ISLMRuntime, ISLMActivation, IActivationClient, ISLMLicenses, ILicenseCollection
    {
        private readonly string permutationShortId;
        private bool isSessionOpen;

        public SLMRuntime(string permutationShortId)
        {
            this.permutationShortId = permutationShortId;
        }

        public bool IsSessionOpen
        {
            get { return isSessionOpen; }
        }

        public void OpenSession(string productName, string productVersion)
        {
            isSessionOpen = true;
        }

        public void CloseSession()
        {
            isSessionOpen = false;
        }

        public ISLMActivation Activation
        {
            get { return this; }
        }

        public ISLMLicenses Licenses
        {
            get { return this; }
        }

        public IActivationClient CreateActivationClient(string productName, string productVersion)
        {
            return this;
        }

        public void Activate(string activationKey, string proxy)
        {
            throw new InvalidOperationException(string.Format(
                "Activation refused: no licence server answers for permutation '{0}'.", permutationShortId));
        }

        public ILicenseCollection GetLicenses(string productName, string productVersion, bool includeExpired)
        {
            return this;
        }

        public int Count
        {
            get { return 0; }
        }

        public IEnumerator<ILicense> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
