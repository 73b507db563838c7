using BriraRa.Project.Products;
using BriraRa.MileTec.Client.Models;

namespace BriraRa.BraveTia.Configurator
{
    public static class ConfigurationFileMermaidExtensions
    {
        public static ProductId GetProductId(this ConfigurationFileMermaid configurationFile)
        {
            ProductId result;

            //A udt seems to be named out of the serial number, not out of the product Id stored in the udt file
            if (!System.Enum.TryParse(configurationFile.ProductId, out result) || result == 0)
            {
                result = SerialNumberHelper.GetProductIdFromTelveTiaerial(configurationFile.SerialNumber);
            }

            return result;
        }
    }
}
