/*
 * Base transfer shape with a settable id and command type. Subclass constructors preset the type,
 * while the id is assigned afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.DTOs
{
    [ExcludeFromCodeCoverage]
    public class PowershellCommandDTO
    {
        public Guid CommandId { get; set; }
        public PowershellCommandType CommandType { get; set; }
    }
}
