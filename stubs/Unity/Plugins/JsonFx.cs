// Stand-in for JsonFx (JsonFx.Json JsonReader/JsonWriter), handing the work to System.Text.Json with public fields included.
using System.Text.Json;

namespace JsonFx {
	// only so that `using JsonFx;` compiles
	public static class Marker {}
}

namespace JsonFx.Json {
	public static class JsonReader {
		public static T Deserialize<T>(string json) { return JsonSerializer.Deserialize<T>(json, JsonWriter.Options); }
	}

	public static class JsonWriter {
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, value.GetType(), Options); }
	}
}
