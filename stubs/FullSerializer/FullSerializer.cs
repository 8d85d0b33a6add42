// Stand-in for FullSerializer, handing the work on to Newtonsoft.Json: public fields and properties,
// enums, DateTime and nested lists round-trip through compact JSON.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken token;
        internal fsData(JToken token) { this.token = token; }
    }

    public struct fsResult
    {
        readonly Exception failure;

        internal fsResult(Exception failure) { this.failure = failure; }

        public bool Succeeded { get { return failure == null; } }

        public fsResult AssertSuccess()
        {
            if (failure != null)
                throw new Exception(failure.Message, failure);
            return this;
        }
    }

    public class fsSerializer
    {
        static readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind
        });

        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            try
            {
                // storageType is not used here, so no type tag is written; FullSerializer writes a
                // $type entry when the instance's type differs from storageType.
                data = new fsData(instance == null ? JValue.CreateNull() : JToken.FromObject(instance, json));
                return new fsResult();
            }
            catch (Exception e)
            {
                data = null;
                return new fsResult(e);
            }
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                result = data.token.ToObject(storageType, json);
                return new fsResult();
            }
            catch (Exception e)
            {
                return new fsResult(e);
            }
        }
    }

    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data) { return data.token.ToString(Formatting.None); }
    }

    public static class fsJsonParser
    {
        public static fsData Parse(string input)
        {
            return new fsData(JToken.Parse(input));
        }
    }
}
