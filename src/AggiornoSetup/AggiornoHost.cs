/*
 * Lists the hosts where the uninstaller can find Aggiorno registered, with None meaning no host.
 */
namespace AggiornoSetup
{
    public enum AggiornoHost : int
    {
        None,
        Vs2005,
        Vs2008,
        Shell2008
    }
}
