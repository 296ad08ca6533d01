using System.Linq;
using Microsoft.AspNetCore.JsonPatch;
using Newtonsoft.Json.Linq;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Http;

/// <summary>
/// Both objects are read through their Newtonsoft names, the names the patch is sent with.
/// Objects are compared member by member; any other value, arrays included, is replaced whole
/// when it differs.
/// </summary>
public class JsonPatcher : IJsonPatcher
{
    public JsonPatchDocument CreatePatch(object originalObject, object modifiedObject)
    {
        var patch = new JsonPatchDocument();

        AddOperations(JObject.FromObject(originalObject), JObject.FromObject(modifiedObject), string.Empty, patch);

        return patch;
    }

    /// <summary>
    /// "replace" where both hold the member with another value, "remove" where only the original
    /// holds it, "add" where only the modified object does.
    /// </summary>
    private static void AddOperations(JObject original, JObject modified, string path, JsonPatchDocument patch)
    {
        foreach (var property in original.Properties())
        {
            var propertyPath = $"{path}/{Escape(property.Name)}";
            var modifiedProperty = modified.Property(property.Name);

            if (modifiedProperty is null)
                patch.Remove(propertyPath);
            else if (property.Value is JObject originalChild && modifiedProperty.Value is JObject modifiedChild)
                AddOperations(originalChild, modifiedChild, propertyPath, patch);
            else if (!JToken.DeepEquals(property.Value, modifiedProperty.Value))
                patch.Replace(propertyPath, modifiedProperty.Value);
        }

        foreach (var property in modified.Properties().Where(x => original.Property(x.Name) is null))
        {
            patch.Add($"{path}/{Escape(property.Name)}", property.Value);
        }
    }

    /// <summary>
    /// JSON Pointer escapes "~" and "/" inside a member name.
    /// </summary>
    private static string Escape(string name) => name.Replace("~", "~0").Replace("/", "~1");
}
