/*
 * Subject side of the observer pattern: registers, unregisters and notifies IObserver<T>
 * instances.
 */
namespace Zenletia.Aggiorno.SharedCommon.DesignPatterns
{
    public interface IObserverSubject<T>
    {
        void RegisterObserver(IObserver<T> observer);
        void UnRegisterObserver(IObserver<T> observer);
        void NotifyObservers(T param);
    }
}
