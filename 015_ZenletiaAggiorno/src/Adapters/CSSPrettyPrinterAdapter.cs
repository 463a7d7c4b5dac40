using System;

namespace Zenletia.Aggiorno.Adapters
{
    [Serializable]
    public class CSSPrettyPrinterAdapter : Zenletia.Aggiorno.PrettyPrinters.BaseFileSystemExporterAdapter
    {
        private bool useOriginalName;

        public void setUseOriginalName(string useOriginalName)
        {
            // Only the exact lowercase string "true" enables the flag; "True", "yes" or null leave
            // it false.
            this.useOriginalName = useOriginalName == "true";
        }
    }
}
