// Stand-in for the MessagePack reader that BoxingPacker calls (not that library): Read() takes the
// next value's header, and its value, from the stream, decoded by the MessagePack package.
using System;
using System.Buffers;
using System.IO;
using MessagePack;

namespace MsgPack
{
    public class MsgPackReader
    {
        readonly Stream m_Stream;
        byte[] m_Buffer;
        int m_Position;
        byte[] m_Raw;

        public MsgPackReader(Stream strm)
        {
            m_Stream = strm;
        }

        public TypePrefixes Type { get; private set; }
        public int ValueSigned { get; private set; }
        public long ValueSigned64 { get; private set; }
        public uint ValueUnsigned { get; private set; }
        public ulong ValueUnsigned64 { get; private set; }
        public float ValueFloat { get; private set; }
        public double ValueDouble { get; private set; }
        /// <summary>Bytes of a raw value, or elements of an array or map.</summary>
        public uint Length { get; private set; }

        /// <summary>Reads the next value; false when the stream has no more.</summary>
        public bool Read()
        {
            // This stub copies the whole stream into memory on the first Read and decodes from
            // that copy, so bytes added to the stream later are never seen. The library reads the
            // stream as it goes.
            if (m_Buffer == null)
            {
                MemoryStream ms = new MemoryStream();
                m_Stream.CopyTo(ms);
                m_Buffer = ms.ToArray();
            }
            if (m_Position >= m_Buffer.Length) return false;
            MessagePackReader reader = new MessagePackReader(new ReadOnlyMemory<byte>(m_Buffer, m_Position, m_Buffer.Length - m_Position));
            byte code = reader.NextCode;
            try
            {
                Type = ToPrefix(code);
                switch (Type)
                {
                    case TypePrefixes.PositiveFixNum:
                    case TypePrefixes.NegativeFixNum:
                    case TypePrefixes.Int8:
                    case TypePrefixes.Int16:
                    case TypePrefixes.Int32:
                        ValueSigned = reader.ReadInt32(); break;
                    case TypePrefixes.Int64: ValueSigned64 = reader.ReadInt64(); break;
                    case TypePrefixes.UInt8:
                    case TypePrefixes.UInt16:
                    case TypePrefixes.UInt32:
                        ValueUnsigned = reader.ReadUInt32(); break;
                    case TypePrefixes.UInt64: ValueUnsigned64 = reader.ReadUInt64(); break;
                    case TypePrefixes.Float: ValueFloat = reader.ReadSingle(); break;
                    case TypePrefixes.Double: ValueDouble = reader.ReadDouble(); break;
                    case TypePrefixes.Nil: reader.ReadNil(); break;
                    case TypePrefixes.True:
                    case TypePrefixes.False:
                        reader.ReadBoolean(); break;
                    case TypePrefixes.FixRaw:
                    case TypePrefixes.Raw16:
                    case TypePrefixes.Raw32:
                        m_Raw = reader.ReadStringSequence().Value.ToArray();
                        Length = (uint)m_Raw.Length;
                        break;
                    case TypePrefixes.FixArray:
                    case TypePrefixes.Array16:
                    case TypePrefixes.Array32:
                        Length = (uint)reader.ReadArrayHeader(); break;
                    case TypePrefixes.FixMap:
                    case TypePrefixes.Map16:
                    case TypePrefixes.Map32:
                        Length = (uint)reader.ReadMapHeader(); break;
                    default:
                        reader.Skip(); break;
                }
            }
            catch (EndOfStreamException)
            {
                m_Position = m_Buffer.Length;
                return false;
            }
            m_Position += (int)reader.Consumed;
            return true;
        }

        /// <summary>Copies the bytes of the raw value just read.</summary>
        public int ReadValueRaw(byte[] buf, int offset, int count)
        {
            // Each call copies from the start of the raw value, so a second call returns the same
            // bytes again. The library reads on from the stream.
            int n = Math.Min(count, m_Raw.Length);
            Array.Copy(m_Raw, 0, buf, offset, n);
            return n;
        }

        static TypePrefixes ToPrefix(byte code)
        {
            if (code <= 0x7f) return TypePrefixes.PositiveFixNum;
            if (code >= 0xe0) return TypePrefixes.NegativeFixNum;
            if (code >= 0xa0 && code <= 0xbf) return TypePrefixes.FixRaw;
            if (code >= 0x90 && code <= 0x9f) return TypePrefixes.FixArray;
            if (code >= 0x80 && code <= 0x8f) return TypePrefixes.FixMap;
            return (TypePrefixes)code;
        }
    }
}
