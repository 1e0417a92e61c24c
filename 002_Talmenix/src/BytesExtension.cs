using System.IO;
using System.Xml.Serialization;

public static class BytesExtension
{
    /// <summary>
    /// Reads an object back from the bytes it was saved to; the bytes hold the object's public fields as XML.
    /// </summary>
    public static T DeserializeBinary<T>(this byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
