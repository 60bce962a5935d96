// Stands in for ProudNet's Message, ByteArray and Marshaler: a little-endian byte buffer written and read in order.
using System;
using System.IO;
using System.Text;

namespace Nettention.Proud
{
    public class ByteArray
    {
        public byte[] data = new byte[0];
        public int Count { get { return data.Length; } }

        public void AddRange(byte[] bytes, int count)
        {
            int old = data.Length;
            Array.Resize(ref data, old + count);
            Array.Copy(bytes, 0, data, old, count);
        }
    }

    public class Message
    {
        private readonly MemoryStream stream = new MemoryStream();
        private int readPos;

        public Message() { }
        internal Message(byte[] bytes) { stream.Write(bytes, 0, bytes.Length); }
        internal byte[] ToArray() { return stream.ToArray(); }

        private void Put(byte[] bytes) { stream.Write(bytes, 0, bytes.Length); }

        // Reads n bytes through get; false (and the default value) when the message is too short.
        private bool Get<T>(int n, Func<byte[], int, T> get, out T value)
        {
            value = default(T);
            if (n < 0 || readPos + n > stream.Length) return false;
            value = get(stream.GetBuffer(), readPos);
            readPos += n;
            return true;
        }

        public void Write(bool v) { Put(BitConverter.GetBytes(v)); }
        public void Write(byte v) { stream.WriteByte(v); }
        public void Write(short v) { Put(BitConverter.GetBytes(v)); }
        public void Write(int v) { Put(BitConverter.GetBytes(v)); }
        public void Write(long v) { Put(BitConverter.GetBytes(v)); }
        public void Write(float v) { Put(BitConverter.GetBytes(v)); }
        public void Write(RmiID v) { Write((int)v); }
        public void Write(Guid v) { Put(v.ToByteArray()); }
        /// <summary>
        /// This stub writes a plain 4-byte int; ProudNet's WriteScalar writes a compact
        /// variable-length integer.
        /// </summary>
        public void WriteScalar(int v) { Write(v); }

        // A string is its UTF-8 length (-1 for null) and bytes.
        public void Write(string v)
        {
            if (v == null) { Write(-1); return; }
            byte[] bytes = Encoding.UTF8.GetBytes(v);
            Write(bytes.Length);
            Put(bytes);
        }

        public void Write(ByteArray v)
        {
            Write(v.Count);
            Put(v.data);
        }

        public bool Read(out bool v) { return Get(1, BitConverter.ToBoolean, out v); }
        public bool Read(out byte v) { return Get(1, (b, i) => b[i], out v); }
        public bool Read(out short v) { return Get(2, BitConverter.ToInt16, out v); }
        public bool Read(out int v) { return Get(4, BitConverter.ToInt32, out v); }
        public bool Read(out long v) { return Get(8, BitConverter.ToInt64, out v); }
        public bool Read(out float v) { return Get(4, BitConverter.ToSingle, out v); }
        public bool Read(out RmiID v) { int i; bool ok = Read(out i); v = (RmiID)i; return ok; }
        public bool Read(ref Guid v) { return Get(16, (b, i) => new Guid(new ReadOnlySpan<byte>(b, i, 16)), out v); }
        public bool ReadScalar(ref int v) { return Read(out v); }

        public bool Read(out string v)
        {
            v = null;
            int n;
            if (!Read(out n)) return false;
            if (n < 0) return true;
            return Get(n, (b, i) => Encoding.UTF8.GetString(b, i, n), out v);
        }

        public bool Read(ref ByteArray v)
        {
            int n;
            byte[] bytes;
            if (!Read(out n) || !Get(n, (b, i) => b.AsSpan(i, n).ToArray(), out bytes)) return false;
            v = new ByteArray();
            v.AddRange(bytes, n);
            return true;
        }
    }

    // Base of the game's CustomMarshaler: the primitive types that its own overloads leave to the base.
    public class Marshaler
    {
        public static void Write(Message msg, bool v) { msg.Write(v); }
        public static void Write(Message msg, byte v) { msg.Write(v); }
        public static void Write(Message msg, short v) { msg.Write(v); }
        public static void Write(Message msg, int v) { msg.Write(v); }
        public static void Write(Message msg, long v) { msg.Write(v); }
        public static void Write(Message msg, string v) { msg.Write(v); }
        public static void Write(Message msg, Guid v) { msg.Write(v); }

        public static bool Read(Message msg, out bool v) { return msg.Read(out v); }
        public static bool Read(Message msg, out byte v) { return msg.Read(out v); }
        public static bool Read(Message msg, out short v) { return msg.Read(out v); }
        public static bool Read(Message msg, out int v) { return msg.Read(out v); }
        public static bool Read(Message msg, out long v) { return msg.Read(out v); }
        public static bool Read(Message msg, out string v) { return msg.Read(out v); }
        public static bool Read(Message msg, out Guid v) { v = Guid.Empty; return msg.Read(ref v); }
    }
}
