/*
 * IAggiornoOptions that Load and Write persist, plus getting and setting a single option by name,
 * as a string or as an object.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoPersistentOptions: IAggiornoOptions
    {
        void Load();
        void Write();
        string GetOptionValue(string optionName);
        void SetOptionValue(string optionName, string optionValue);
        void SetOptionValue(string optionName, Object optionValue);
    }
}
