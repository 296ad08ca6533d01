using System.Globalization;
using System.Threading;

namespace Talsaria.Helpdesk.Infraestrutura.Cultura
{
    public static class Idioma
    {
        /// <summary>
        /// Define a cultura do processo, que escolhe os textos das telas e o formato de datas e
        /// números.
        /// </summary>
        public static void Configurar(Model.Idioma idioma)
        {
            CultureInfo cultura;
            switch (idioma)
            {
                case Model.Idioma.Ingles:
                    cultura = new CultureInfo("en-US");
                    break;
                case Model.Idioma.Espanhol:
                    cultura = new CultureInfo("es-ES");
                    break;
                default:
                    cultura = new CultureInfo("pt-BR");
                    break;
            }

            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = cultura;
            Thread.CurrentThread.CurrentCulture = cultura;
            Thread.CurrentThread.CurrentUICulture = cultura;
        }
    }
}
