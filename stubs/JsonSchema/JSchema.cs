// Stand-in for Newtonsoft.Json.Schema (AGPL or paid at every version): only the members that the
// Gems CLI calls, JSchemaGenerator.Generate(Type), JSchema.Parse(string), JSchema.ToString() and
// JToken.IsValid(JSchema, out IList<string>). The work is handed on to NJsonSchema, with the
// schema of a type drawn from its Newtonsoft.Json contract.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NJsonSchema;
using NJsonSchema.Validation;
using NSchema = NJsonSchema.JsonSchema;
using NJsonSchema.NewtonsoftJson.Generation;

namespace Newtonsoft.Json.Schema
{
    public class JSchema
    {
        internal JSchema(NSchema schema)
        {
            Schema = schema;
        }

        internal NSchema Schema { get; }

        public static JSchema Parse(string json)
        {
            return new JSchema(NSchema.FromJsonAsync(json).GetAwaiter().GetResult());
        }

        public override string ToString()
        {
            return Schema.ToJson();
        }
    }

    public static class SchemaExtensions
    {
        /// <summary>
        /// Each message names the error kind and the path of the value at fault, e.g.
        /// "IntegerExpected: #/ScanInterval (line 3, position 20)".
        /// </summary>
        public static bool IsValid(this JToken source, JSchema schema, out IList<string> errorMessages)
        {
            errorMessages = Flatten(schema.Schema.Validate(source))
                .Select(e => e.Kind + ": " + e.Path + (e.HasLineInfo ? " (line " + e.LineNumber + ", position " + e.LinePosition + ")" : ""))
                .ToList();
            return errorMessages.Count == 0;
        }

        // An error about a nested value is told by the errors inside it.
        private static IEnumerable<ValidationError> Flatten(IEnumerable<ValidationError> errors)
        {
            return errors.SelectMany(e => e is ChildSchemaValidationError child && child.Errors.Count > 0
                ? Flatten(child.Errors.Values.SelectMany(v => v))
                : new[] { e });
        }
    }
}

namespace Newtonsoft.Json.Schema.Generation
{
    public class JSchemaGenerator
    {
        public JSchema Generate(Type type)
        {
            // Like the generator it stands in for: inherited properties in the type's own schema,
            // and properties beyond those declared allowed.
            var settings = new NewtonsoftJsonSchemaGeneratorSettings
            {
                FlattenInheritanceHierarchy = true,
                AlwaysAllowAdditionalObjectProperties = true
            };
            return new JSchema(NSchema.FromType(type, settings));
        }
    }
}
