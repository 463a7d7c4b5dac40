/*
 * Status messages, with an optional unsigned percentage, and a Finish call.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IStatusService
    {
        void Update(UInt32 percentage, string message);
        void Update(string message);
        void Finish();
    }
}
