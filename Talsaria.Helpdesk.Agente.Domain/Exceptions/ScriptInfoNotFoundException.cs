using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Exceptions
{
    /// <summary>
    /// Representa um erro onde as informações do script não foram encontradas.
    /// </summary> 
    public class ScriptInfoNotFoundException : Exception
    {
        /// <summary>
        /// The message shows the extension's enum name, not its numeric value.
        /// </summary>
        public ScriptInfoNotFoundException(TipoExtensaoScript extension) : base(string.Format(Resources.MSG_SCRIPT_INFORMATION_NOT_FOUND, extension.ToString()))
        {
        }
    }
}
