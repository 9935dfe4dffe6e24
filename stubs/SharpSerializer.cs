// Stand-in for Polenter.Serialization.SharpSerializer, which NuGet does not serve here. It keeps
// the two calls SerializeData makes: the file holds the object's type name on its first line and
// the object as System.Text.Json text after it. A missing or unreadable file throws.
using System;
using System.IO;
using System.Text.Json;

namespace Polenter.Serialization
{
    public class SharpSerializer
    {
        public void Serialize(object data, string filePath)
        {
            File.WriteAllText(filePath, data.GetType().AssemblyQualifiedName + "\n" + JsonSerializer.Serialize(data, data.GetType()));
        }

        public object Deserialize(string filePath)
        {
            string[] parts = File.ReadAllText(filePath).Split('\n', 2);
            return JsonSerializer.Deserialize(parts[1], Type.GetType(parts[0], true));
        }
    }
}
