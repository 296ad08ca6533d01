using System;
using System.Linq;
using System.Management;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Dados da placa-mãe (Win32_BaseBoard). Sem WMI cada valor é vazio.
    /// </summary>
    public static class PlacaMae
    {
        public static string Manufacturer
        {
            get { return ObterPropriedade("Manufacturer"); }
        }

        public static string Model
        {
            get { return ObterPropriedade("Model"); }
        }

        public static string Product
        {
            get { return ObterPropriedade("Product"); }
        }

        public static string SerialNumber
        {
            get { return ObterPropriedade("SerialNumber"); }
        }

        private static string ObterPropriedade(string propriedade)
        {
            try
            {
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_BaseBoard"))
                {
                    var placa = managementObjects.OfType<ManagementObject>().FirstOrDefault();
                    return Convert.ToString(placa?[propriedade]) ?? string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
