using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.Adapters
{
    //A navigation info generator fed by observing what a pretty printer prints
    public interface ICustomNavigationInfoGeneratorObserver<T> : IObserver<T>, ICustomNavigationInfoGenerator
    {
    }
}
