/*
 * A display-name attribute whose text is looked up by key in the Linguagem resources when the
 * attribute is constructed.
 */
using Talsaria.Helpdesk.Linguagem;
using System.ComponentModel;

namespace Talsaria.Helpdesk.Agente.Interface.classes
{
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string resourceId)
            : base(GetMessageFromResource(resourceId))
        {
        }

        private static string GetMessageFromResource(string resourceId)
        {
            // Uses Resources.Culture for the lookup; ResourceManager.GetString returns null for a
            // missing key, leaving the display name null.
            var name = Resources.ResourceManager.GetString(resourceId, Resources.Culture);
            return name;
        }
    }
}
