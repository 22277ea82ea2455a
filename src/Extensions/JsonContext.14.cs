/*
 * Supplies System.Text.Json metadata for TransporterDetail, for a nullable VehicleType and for a
 * list of TransporterDetail, as part of the partial JsonContext. Each public property builds its
 * JsonTypeInfo on first read by calling a Create_ method with the context's Options and
 * makeReadOnly set to true, then caches it in a backing field. A Create_ method first looks for a
 * converter registered in the options. If none is found, it builds metadata: a nullable wrapper
 * for VehicleType?, or object metadata with a property array and a direct serialize handler for
 * TransporterDetail. That handler writes the string fields itself and passes the two nullable
 * enums to the Default instance's type infos.
 */
using System.Text.Json.Serialization;
using TallyConnector.Core.Models;

namespace TallyConnector.Core.Extensions;

internal partial class JsonContext
{
	/// <summary>
	/// Returns metadata for VehicleType? and uses the same converter-first pattern as
	/// Create_TransporterDetail.
	/// </summary>
	private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::TallyConnector.Core.Models.VehicleType>> Create_NullableVehicleType(System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
	{
		System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::TallyConnector.Core.Models.VehicleType>> jsonTypeInfo = null;
		global::System.Text.Json.Serialization.JsonConverter customConverter = null;
		// The converter lookup is skipped when no converters are registered, so the common case
		// with empty options does no search.
		if (options.Converters.Count > 0)
		{
			customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Nullable<global::TallyConnector.Core.Models.VehicleType>));
		}
		// A converter registered in the options for VehicleType? takes precedence over the
		// built-in nullable handling.
		if (customConverter != null)
		{
			jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::TallyConnector.Core.Models.VehicleType>>(options, customConverter);
		}
		else
		{
			// GetNullableConverter wraps the enum's converter, so a null value is read and written
			// as JSON null and any other value goes through the VehicleType converter.
			jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::TallyConnector.Core.Models.VehicleType>>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::TallyConnector.Core.Models.VehicleType>(options));
		}
		// Once read-only, the metadata can no longer be changed. Passing false lets a caller
		// adjust the returned info before it is locked.
		if (makeReadOnly)
		{
			jsonTypeInfo.MakeReadOnly();
		}

		return jsonTypeInfo;
	}

	public System.Text.Json.Serialization.Metadata.JsonTypeInfo<TransporterDetail> TransporterDetail
	{
		get
		{
		    // The field is read and assigned without a lock, so concurrent first reads may each
		    // call Create_TransporterDetail before one result is stored.
		    return _TransporterDetail ?? (_TransporterDetail = Create_TransporterDetail(Options, makeReadOnly: true));
		}
	}

	private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.TransporterDetail> Create_TransporterDetail(System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
	{
		System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.TransporterDetail> jsonTypeInfo = null;
		global::System.Text.Json.Serialization.JsonConverter customConverter = null;
		// With a matching converter in options, that converter handles TransporterDetail as an
		// opaque value, and neither TransporterDetailPropInit nor the serialize handler is used.
		if (options.Converters.Count > 0)
		{
			customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.TransporterDetail));
		}
		if (customConverter != null)
		{
			jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.TransporterDetail>(options, customConverter);
		}
		else
		{
			global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.TransporterDetail> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.TransporterDetail>
			{
				// ObjectWithParameterizedConstructorCreator is null, so deserialization creates an
				// empty instance and fills it through the property setters. Property metadata is
				// built only when first requested, and Strict number handling rejects numbers
				// written as JSON strings.
				ObjectCreator = () => new global::TallyConnector.Core.Models.TransporterDetail(),
				ObjectWithParameterizedConstructorCreator = null,
				PropertyMetadataInitializer = (_) => TransporterDetailPropInit(options),
				ConstructorParameterMetadataInitializer = null,
				NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
				SerializeHandler = TransporterDetailSerializeHandler
			};
			// With SerializeHandler set, the serializer can write TransporterDetail through
			// TransporterDetailSerializeHandler instead of walking the property array.
			jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.TransporterDetail>(options, objectInfo);
		}
		if (makeReadOnly)
		{
			jsonTypeInfo.MakeReadOnly();
		}

		return jsonTypeInfo;
	}

	/// <summary>
	/// Returns metadata for eight TransporterDetail properties followed by two TallyBaseObject
	/// properties that are always ignored. The array order is the property order used by
	/// metadata-driven reading and writing.
	/// </summary>
	private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] TransporterDetailPropInit(global::System.Text.Json.JsonSerializerOptions options)
	{
		// The size must equal the number of assignments below. A higher index would throw, and a
		// lower count would leave null slots.
		var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[10];

		// JsonPropertyName is null, so the JSON name comes from PropertyName passed through the
		// options' naming policy, if one is set. Each getter and setter casts the object directly
		// to TransporterDetail.
		var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).Distance,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).Distance = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Distance",
			JsonPropertyName = null
		};

		properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

		var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransporterName,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransporterName = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TransporterName",
			JsonPropertyName = null
		};

		properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

		var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransporterId,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransporterId = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TransporterId",
			JsonPropertyName = null
		};

		properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

		// The nullable enum has no converter set here, so one is resolved from the options for
		// TransportMode?.
		var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.TransportMode?>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransportMode,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).TransportMode = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TransportMode",
			JsonPropertyName = null
		};

		properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

		var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).DocumentNumber,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).DocumentNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "DocumentNumber",
			JsonPropertyName = null
		};

		properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

		// DocumentDate is typed as string, so it is copied as text with no date parsing or
		// formatting.
		var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).DocumentDate,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).DocumentDate = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "DocumentDate",
			JsonPropertyName = null
		};

		properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

		var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).VehicleNumber,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).VehicleNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "VehicleNumber",
			JsonPropertyName = null
		};

		properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

		// VehicleType? has its converter resolved from the options, which can lead to the nullable
		// handling built in Create_NullableVehicleType.
		var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.VehicleType?>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TransporterDetail),
			Converter = null,
			Getter = static (obj) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).VehicleType,
			Setter = static (obj, value) => ((global::TallyConnector.Core.Models.TransporterDetail)obj).VehicleType = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "VehicleType",
			JsonPropertyName = null
		};

		properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

		// OtherFields has no getter or setter, and its condition is Always, so its XML elements
		// never appear in JSON and are never filled from it.
		var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "OtherFields",
			JsonPropertyName = null
		};

		properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

		// OtherAttributes gets the same treatment as OtherFields: declared on TallyBaseObject and
		// excluded from JSON in both directions.
		var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "OtherAttributes",
			JsonPropertyName = null
		};
		properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

		// Both ignored entries stay in the array, so the length is still ten.
		return properties;
	}

	/// <summary>
	/// Writes one JSON object with eight members in a fixed order. OtherFields and OtherAttributes
	/// are left out, matching their Always ignore condition.
	/// </summary>
	private void TransporterDetailSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.TransporterDetail value)
	{
		// A null TransporterDetail becomes a bare JSON null rather than an empty object.
		if (value == null)
		{
			writer.WriteNullValue();
			return;
		}
		writer.WriteStartObject();

		// A null string still produces a member with a JSON null value, because the handler writes
		// each member without checking for null. For example, a Distance of null is written with
		// the name from PropName_distance and the value null.
		writer.WriteString(PropName_distance, value.Distance);
		writer.WriteString(PropName_transporterName, value.TransporterName);
		writer.WriteString(PropName_transporterId, value.TransporterId);
		// The name is written first and the value is then serialized in place, so the enum's
		// converter writes only the value at the writer's current position.
		writer.WritePropertyName(PropName_transportMode);
		// A null TransportMode becomes JSON null through the nullable type info. A set value uses
		// whatever enum converter that type info carries.
		System.Text.Json.JsonSerializer.Serialize(writer, value.TransportMode, Default.NullableTransportMode);

		writer.WriteString(PropName_documentNumber, value.DocumentNumber);
		writer.WriteString(PropName_documentDate, value.DocumentDate);
		writer.WriteString(PropName_vehicleNumber, value.VehicleNumber);
		// VehicleType is written the same way as TransportMode: the name goes directly to the
		// writer and the value goes through Default's nullable metadata.
		writer.WritePropertyName(PropName_vehicleType);
		global::System.Text.Json.JsonSerializer.Serialize(writer, value.VehicleType, Default.NullableVehicleType);

		// Every WriteStartObject needs a matching WriteEndObject. Without it the writer would be
		// left inside an unclosed object for the next value.
		writer.WriteEndObject();
	}

	public System.Text.Json.Serialization.Metadata.JsonTypeInfo<System.Collections.Generic.List<TransporterDetail>> ListTransporterDetail
	{
		// The list metadata is built lazily on first read and cached like TransporterDetail, with
		// the second argument true making it read-only.
		get => _ListTransporterDetail ?? (_ListTransporterDetail = Create_ListTransporterDetail(Options, true));
	}
}
