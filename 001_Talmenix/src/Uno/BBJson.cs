using LitJson;

namespace Talmenix.Uno
{
    public static class BBJson
    {
        /// <summary>
        /// The JSON text read; a null or malformed text throws.
        /// </summary>
        public static BBJsonObject Deserialize(string json)
        {
            return new BBJsonObject(JsonMapper.ToObject(json));
        }
    }

    public class BBJsonObject
    {
        private readonly JsonData _data;

        internal BBJsonObject(JsonData data)
        {
            _data = data;
        }

        /// <summary>
        /// The object of type T whose public fields take the JSON members of the same names.
        /// </summary>
        public T To<T>()
        {
            return JsonMapper.ToObject<T>(_data.ToJson());
        }
    }
}
