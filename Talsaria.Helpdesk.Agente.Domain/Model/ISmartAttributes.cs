/*
 * Contract exposing Smart entries in an int-keyed dictionary, plus a HasFailure check.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;

public interface ISmartAttributes
{
    public Dictionary<int, Smart> Attributes { get; set; }
    bool HasFailure();
}
