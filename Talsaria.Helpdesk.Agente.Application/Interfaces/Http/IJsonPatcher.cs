using Microsoft.AspNetCore.JsonPatch;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Http
{
    /// <summary>
    /// Builds a JSON Patch document holding the differences between two versions of an object.
    /// </summary>
    public interface IJsonPatcher
    {
        /// <summary>
        /// Cria um patch a partir de dois objetos
        /// </summary>
        /// <param name="originalObject">Objeto original que contém os valores antigos</param>
        /// <param name="modifiedObject">Objeto Modificado que contém os valores novos</param> 
        JsonPatchDocument CreatePatch(object originalObject, object modifiedObject);
    }
}
