/*
 * Supplies System.Text.Json metadata for StockCategory objects and arrays of them, as one part of
 * the partial JsonContext. The StockCategoryArray property builds the array type info from the
 * context's Options on its first read and keeps it for all later reads. StockCategoryPropInit
 * describes fourteen members: those declared on StockCategory, followed by those declared on
 * BasicTallyObject, TallyXmlJson and TallyBaseObject, and it marks five of them as always ignored.
 * StockCategorySerializeHandler writes the eight readable, non-ignored members straight to a
 * Utf8JsonWriter, in the same order as the metadata list. A member that is added, removed or newly
 * ignored therefore has to be changed in both places.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;


#nullable disable
namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : System.Text.Json.Serialization.JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Type info for StockCategory[]. It is created once for each context instance and then
        /// handed back unchanged, so every serialize or deserialize call that uses it shares the
        /// same metadata object.
        /// </summary>
        public JsonTypeInfo<StockCategory[]> StockCategoryArray
        {
            get
            {
                // The ??= pattern calls Create_StockCategoryArray only while _StockCategoryArray
                // is null. The first read builds the type info with this context's Options and
                // stores it in the field. The second and later reads skip the call and return the
                // stored instance.
                JsonTypeInfo<StockCategory[]> stockCategoryArray = this._StockCategoryArray ?? (this._StockCategoryArray = this.Create_StockCategoryArray(this.Options, true));
                return stockCategoryArray;
            }
        }

        /// <summary>
        /// Builds a new array of property descriptors on each call, and passes the caller's options
        /// into every CreatePropertyInfo so that converters and naming come from those options.
        /// PropertyName holds the CLR member name, and a null JsonPropertyName means no explicit
        /// JSON name override, so the written name follows the options' naming rules. Entries that
        /// use JsonIgnoreCondition.Always have null getters and setters, because the serializer
        /// never reads or writes them. Entries for inherited members set DeclaringType to the base
        /// class, and their lambdas cast to that base type.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] StockCategoryPropInit(
          JsonSerializerOptions options)
        {
            // The fixed length of 14 must equal the number of initializers. C# rejects the array
            // creation if they differ, so adding or removing a descriptor also means changing this
            // count. The 14 entries break down as follows: 8 with both getter and setter (Name,
            // Parent, ParentId, Alias, MasterId, GUID, RemoteId, AlterId), 5 always ignored
            // (OldName, LanguageNameList, Action, OtherFields, OtherAttributes), and 1 non-public,
            // non-property entry named "name" that has no accessors. That gives 8 + 5 + 1 = 14.
            return new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[14]
            {
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) null,
                    Setter = (System.Action<object, string>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(JsonIgnoreCondition.Always),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "OldName",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((StockCategory) obj).Name),
                    Setter = (System.Action<object, string>) ((obj, value) => ((StockCategory) obj).Name = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "Name",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((StockCategory) obj).Parent),
                    Setter = (System.Action<object, string>) ((obj, value) => ((StockCategory) obj).Parent = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "Parent",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((StockCategory) obj).ParentId),
                    Setter = (System.Action<object, string>) ((obj, value) => ((StockCategory) obj).ParentId = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "ParentId",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((StockCategory) obj).Alias),
                    Setter = (System.Action<object, string>) ((obj, value) => ((StockCategory) obj).Alias = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "Alias",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Collections.Generic.List<LanguageNameList>>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<LanguageNameList>>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<System.Collections.Generic.List<LanguageNameList>>) null,
                    Getter = (System.Func<object, System.Collections.Generic.List<LanguageNameList>>) null,
                    Setter = (System.Action<object, System.Collections.Generic.List<LanguageNameList>>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(JsonIgnoreCondition.Always),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "LanguageNameList",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = false,
                    IsPublic = false,
                    IsVirtual = false,
                    DeclaringType = typeof (StockCategory),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) null,
                    Setter = (System.Action<object, string>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "name",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (BasicTallyObject),
                    Converter = (JsonConverter<int?>) null,
                    Getter = (System.Func<object, int?>) (obj => ((BasicTallyObject) obj).MasterId),
                    Setter = (System.Action<object, int?>) ((obj, value) => ((BasicTallyObject) obj).MasterId = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "MasterId",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (BasicTallyObject),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((BasicTallyObject) obj).GUID),
                    Setter = (System.Action<object, string>) ((obj, value) => ((BasicTallyObject) obj).GUID = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "GUID",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (BasicTallyObject),
                    Converter = (JsonConverter<string>) null,
                    Getter = (System.Func<object, string>) (obj => ((BasicTallyObject) obj).RemoteId),
                    Setter = (System.Action<object, string>) ((obj, value) => ((BasicTallyObject) obj).RemoteId = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "RemoteId",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (BasicTallyObject),
                    Converter = (JsonConverter<int?>) null,
                    Getter = (System.Func<object, int?>) (obj => ((BasicTallyObject) obj).AlterId),
                    Setter = (System.Action<object, int?>) ((obj, value) => ((BasicTallyObject) obj).AlterId = value),
                    IgnoreCondition = new JsonIgnoreCondition?(),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "AlterId",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Models.Action>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Models.Action>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (TallyXmlJson),
                    Converter = (JsonConverter<TallyConnector.Core.Models.Action>) null,
                    Getter = (System.Func<object, TallyConnector.Core.Models.Action>) null,
                    Setter = (System.Action<object, TallyConnector.Core.Models.Action>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(JsonIgnoreCondition.Always),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "Action",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlElement[]>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Xml.XmlElement[]>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (TallyBaseObject),
                    Converter = (JsonConverter<System.Xml.XmlElement[]>) null,
                    Getter = (System.Func<object, System.Xml.XmlElement[]>) null,
                    Setter = (System.Action<object, System.Xml.XmlElement[]>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(JsonIgnoreCondition.Always),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "OtherFields",
                    JsonPropertyName = (string) null
                }),
                System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlAttribute[]>(options, new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Xml.XmlAttribute[]>()
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof (TallyBaseObject),
                    Converter = (JsonConverter<System.Xml.XmlAttribute[]>) null,
                    Getter = (System.Func<object, System.Xml.XmlAttribute[]>) null,
                    Setter = (System.Action<object, System.Xml.XmlAttribute[]>) null,
                    IgnoreCondition = new JsonIgnoreCondition?(JsonIgnoreCondition.Always),
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = new JsonNumberHandling?(),
                    PropertyName = "OtherAttributes",
                    JsonPropertyName = (string) null
                })
            };
        }

        /// <summary>
        /// Writes one StockCategory as a JSON object without going through the property metadata.
        /// The member list and order are fixed here by hand, so this method does not pick up
        /// changes made in StockCategoryPropInit. Strings are written with WriteString, and the two
        /// nullable ints are written by the serializer using the default context's int? type info.
        /// </summary>
        private void StockCategorySerializeHandler(
          Utf8JsonWriter writer,
          StockCategory value)
        {
            // Casting to object makes this a reference comparison, so any == operator that
            // StockCategory or its base types declare cannot change how null is detected.
            if ((object)value == null)
            {
                // A null instance becomes the literal null. An array element or containing
                // property still gets a value, and no object braces are written.
                writer.WriteNullValue();
            }
            else
            {
                // Opens the object. Every property written below belongs to it until
                // WriteEndObject, and the start and end calls must stay paired or the writer is
                // left with an unclosed object.
                writer.WriteStartObject();
                // The pre-encoded name PropName_name is written as the key, followed by Name. If
                // Name is null, Utf8JsonWriter.WriteString writes a JSON null, so the property
                // still appears instead of being left out.
                writer.WriteString(JsonContext.PropName_name, value.Name);
                // Parent, ParentId and Alias follow the same rule as Name: a null string is
                // written as JSON null, and an empty string is written as "".
                writer.WriteString(JsonContext.PropName_parent, value.Parent);
                writer.WriteString(JsonContext.PropName_parentId, value.ParentId);
                writer.WriteString(JsonContext.PropName_alias, value.Alias);
                // No WriteString-style overload takes an int?, so the property name is written on
                // its own and the value is produced by the serializer call that follows. The
                // writer then places that value under this name.
                writer.WritePropertyName(JsonContext.PropName_masterId);
                // The value is serialized with JsonContext.Default.NullableInt32, not with this
                // instance's options. For example, MasterId = 42 writes 42, and MasterId = null
                // writes null. Any number handling set on this context's options is not applied
                // here.
                System.Text.Json.JsonSerializer.Serialize<int?>(writer, value.MasterId, JsonContext.Default.NullableInt32);
                // GUID is written as a plain string. The null rule is the same as for Name.
                writer.WriteString(JsonContext.PropName_guid, value.GUID);
                // RemoteId is treated the same way as GUID. Like MasterId, GUID and AlterId, it is
                // declared on BasicTallyObject and read through StockCategory.
                writer.WriteString(JsonContext.PropName_remoteId, value.RemoteId);
                // AlterId repeats the MasterId pattern of writing the name first and then letting
                // the serializer emit either the number or null.
                writer.WritePropertyName(JsonContext.PropName_alterId);
                // For example, AlterId = 7 writes 7, and AlterId = null writes null. Both use the
                // default context's int? metadata.
                System.Text.Json.JsonSerializer.Serialize<int?>(writer, value.AlterId, JsonContext.Default.NullableInt32);
                // Closes the object. The five always-ignored members, together with the
                // accessor-less "name" entry, never appear in the output because no write call
                // exists for them.
                writer.WriteEndObject();
            }
        }
    }
}
