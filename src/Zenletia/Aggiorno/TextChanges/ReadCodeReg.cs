/*
 * Registers the readers for the urn:textchange.ais elements: the change set and the delete,
 * replace and insert changes. The keys use the same PascalCase element names that TextChangeSet,
 * DeleteChange and ReplaceChange write.
 */
namespace Zenletia.Aggiorno.TextChanges
{
    public static class ReadCodeReg
    {
        public static void RegisterElements()
        {

            MyUtils.Register("urn:textchange.ais","TextChangeSet", new MyUtils.ReadFromDelegate(TextChangeSet.ReadFrom));
            MyUtils.Register("urn:textchange.ais","DeleteChange", new MyUtils.ReadFromDelegate(DeleteChange.ReadFrom));
            MyUtils.Register("urn:textchange.ais","ReplaceChange", new MyUtils.ReadFromDelegate(ReplaceChange.ReadFrom));
            MyUtils.Register("urn:textchange.ais","InsertChange", new MyUtils.ReadFromDelegate(InsertChange.ReadFrom));
            
        }
    }
}
