using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LORNETIA
{
    // 模板文件的保存与读取
    public class Serializer
    {
        public void SerializeObject(string filename, GraphicsList list)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(stream, list);
            }
        }

        public GraphicsList DeSerializeObject(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                return (GraphicsList)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
