using System;

namespace Talsaria.Helpdesk.Agente.Domain.Validation;

/// <summary>
/// Raised when an entity is given a value that its rules refuse.
/// </summary>
public class DomainExceptionValidation : Exception
{
    public DomainExceptionValidation(string error) : base(error)
    {
    }

    /// <summary>
    /// Throws with the given message when the condition holds.
    /// </summary>
    public static void When(bool hasError, string error)
    {
        if (hasError)
            throw new DomainExceptionValidation(error);
    }
}
