/*
 * Looks up a host IDE service by its Type and returns it as object, for the caller to cast.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IIDEServiceProvider
    {
        object GetIDEService(Type type);
    }
}
