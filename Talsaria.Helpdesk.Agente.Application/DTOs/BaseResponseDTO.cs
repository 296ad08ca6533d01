/*
 * Response envelope with a status code, an error code and an error message.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class BaseResponseDTO
    {
        public int status_code { get; set; }
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
