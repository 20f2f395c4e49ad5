// Stand-in for the MessagePack writer that BoxingPacker calls (not that library): each value is
// encoded by the MessagePack package and written straight to the stream.
using System.Buffers;
using System.IO;
using MessagePack;

namespace MsgPack
{
    public class MsgPackWriter
    {
        readonly Stream m_Stream;

        public MsgPackWriter(Stream strm)
        {
            m_Stream = strm;
        }

        delegate void WriteAction(ref MessagePackWriter writer);

        void Put(WriteAction action)
        {
            ArrayBufferWriter<byte> buffer = new ArrayBufferWriter<byte>();
            MessagePackWriter writer = new MessagePackWriter(buffer);
            action(ref writer);
            writer.Flush();
            m_Stream.Write(buffer.WrittenSpan);
        }

        public void WriteNil() { Put((ref MessagePackWriter w) => w.WriteNil()); }
        public void Write(bool x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(byte x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(sbyte x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(short x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(ushort x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(int x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(uint x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(long x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(ulong x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(float x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void Write(double x) { Put((ref MessagePackWriter w) => w.Write(x)); }
        public void WriteArrayHeader(int count) { Put((ref MessagePackWriter w) => w.WriteArrayHeader(count)); }
        public void WriteMapHeader(int count) { Put((ref MessagePackWriter w) => w.WriteMapHeader(count)); }
    }
}
