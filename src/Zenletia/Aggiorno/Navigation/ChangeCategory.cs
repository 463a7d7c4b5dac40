/*
 * Exposes three fixed category names, Insert, Replace and Delete, as read-only string properties.
 */
namespace Zenletia.Aggiorno.Navigation
{
    public static class ChangeCategory
    {
        public static string Insert { get { return "Insert"; } }
        public static string Replace { get { return "Replace"; } }
        public static string Delete { get { return "Delete"; } }
    }
}
