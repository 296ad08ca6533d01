/*
 * Acts as a write-only System.Text.Json converter. Read always throws NotSupportedException. Write
 * emits any non-string IEnumerable as a JSON array and passes any other value back to
 * JsonSerializer.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.API.JSON
{
    [ExcludeFromCodeCoverage]
    public class ObjectConverter<T> : JsonConverter<T>
        where T : class
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return true;
        }

        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            // Strings implement IEnumerable of char, so they are excluded here and stay JSON
            // strings; a list of two DTOs is written as [{...},{...}].
            if (value is IEnumerable enumerable && value is not string)
            {
                writer.WriteStartArray();
                // Each element is typed as object here, so System.Text.Json writes it using its
                // runtime type.
                foreach(var obj in enumerable)
                    JsonSerializer.Serialize(writer, obj, options);
                writer.WriteEndArray();
                return;
            }

            JsonSerializer.Serialize(writer, value, options);
        }
    }
}
