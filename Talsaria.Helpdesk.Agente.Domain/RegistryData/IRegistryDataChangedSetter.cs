/*
 * Contract that accepts a token and identifier pair through SetData.
 */
namespace Talsaria.Helpdesk.Agente.Domain.RegistryData;

public interface IRegistryDataChangedSetter
{
    void SetData(string token, string identifier);
}
