// 替身：T2 SDK（HSUCF.Communication）的打包器与解包器，只有本插件调用的成员。
// 一行是若干字段；同名字段再次加入即开始新的一行。PackerBuffer 把各行写成字节，T2UnPacker 从这些字节读回。
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace HSUCF.Communication
{
    public enum HU_FIELD_TYPE : sbyte
    {
        CHAR = (sbyte)'C',
        CHAR_ARRAY = (sbyte)'R'
    }

    public interface IT2Packer
    {
        void AddField(string name, char type, int value);
        void AddField(string name, char type, char value);
        void AddField(string name, char type, string value);
        void AddField(string name, char type, int width, string value);
        void AddField(string name, char type, int width, int scale, string value);
        void AddField(string name, sbyte type, char value);
        void AddField(string name, sbyte type, byte[] value);
        byte[] PackerBuffer { get; }
    }

    public interface IT2UnPacker
    {
        int RowCount { get; }
        int GetInt(string name);
        string GetStr(string name);
        char GetChar(string name);
        double GetDouble(string name);
        void Next();
    }

    public class T2Packer : IT2Packer
    {
        private readonly List<Dictionary<string, byte[]>> rows = new List<Dictionary<string, byte[]>>();

        public void AddField(string name, char type, int value) { AddField(name, type, value.ToString(CultureInfo.InvariantCulture)); }
        public void AddField(string name, char type, char value) { AddField(name, type, value.ToString()); }
        public void AddField(string name, char type, string value) { AddField(name, (sbyte)type, Encoding.UTF8.GetBytes(value ?? "")); }
        public void AddField(string name, char type, int width, string value) { AddField(name, type, value); }
        public void AddField(string name, char type, int width, int scale, string value) { AddField(name, type, value); }
        public void AddField(string name, sbyte type, char value) { AddField(name, (char)type, value); }

        public void AddField(string name, sbyte type, byte[] value)
        {
            if (rows.Count == 0 || rows[rows.Count - 1].ContainsKey(name))
            {
                rows.Add(new Dictionary<string, byte[]>());
            }
            rows[rows.Count - 1][name] = value ?? new byte[0];
        }

        public byte[] PackerBuffer
        {
            get
            {
                var stream = new MemoryStream();
                using (var writer = new BinaryWriter(stream, Encoding.UTF8))
                {
                    writer.Write(rows.Count);
                    foreach (var row in rows)
                    {
                        writer.Write(row.Count);
                        foreach (var field in row)
                        {
                            writer.Write(field.Key);
                            writer.Write(field.Value.Length);
                            writer.Write(field.Value);
                        }
                    }
                }
                return stream.ToArray();
            }
        }
    }

    public class T2UnPacker : IT2UnPacker
    {
        private readonly List<Dictionary<string, byte[]>> rows = new List<Dictionary<string, byte[]>>();
        private int current;

        public T2UnPacker(byte[] buffer)
        {
            using (var reader = new BinaryReader(new MemoryStream(buffer), Encoding.UTF8))
            {
                for (int rowCount = reader.ReadInt32(); rowCount > 0; rowCount--)
                {
                    var row = new Dictionary<string, byte[]>();
                    for (int fieldCount = reader.ReadInt32(); fieldCount > 0; fieldCount--)
                    {
                        row[reader.ReadString()] = reader.ReadBytes(reader.ReadInt32());
                    }
                    rows.Add(row);
                }
            }
        }

        public int RowCount { get { return rows.Count; } }

        /// <summary>
        /// 当前行的字段原样字节，缺字段为空
        /// </summary>
        public byte[] GetRaw(string name)
        {
            byte[] value;
            return current < rows.Count && rows[current].TryGetValue(name, out value) ? value : new byte[0];
        }

        public string GetStr(string name) { return Encoding.UTF8.GetString(GetRaw(name)); }

        public int GetInt(string name)
        {
            string value = GetStr(name);
            return value.Length == 0 ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public char GetChar(string name)
        {
            string value = GetStr(name);
            return value.Length == 0 ? '\0' : value[0];
        }

        public double GetDouble(string name)
        {
            string value = GetStr(name);
            return value.Length == 0 ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
        }

        public void Next() { current++; }
    }
}
