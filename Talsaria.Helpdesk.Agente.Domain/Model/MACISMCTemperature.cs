/*
 * Immutable reading holding a description, key, numeric value and type string, each set once
 * through the constructor.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class MACISMCTemperature {
    public MACISMCTemperature(string description, string key, double value, string type) {
        Description = description;
        Key = key;
        Value = value;
        Type = type;
    }

    public string Description { get; }
    public string Key { get; }
    public double Value { get; }
    public string Type { get; }
}
