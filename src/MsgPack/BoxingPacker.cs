/*
 * Converts boxed object graphs to and from MessagePack bytes through MsgPackWriter and
 * MsgPackReader. Packing recurses by runtime type: listed primitives are written directly,
 * IDictionary instances and arrays of KeyValuePair become maps, other arrays become arrays, and
 * null becomes nil. Any other type, string included, throws NotSupportedException. Unpacking reads
 * one value per call and recurses for array elements and map entries, so nested data is consumed
 * in stream order and returned as boxed numbers, bool, null, byte[], object[] or
 * Dictionary<object, object>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace MsgPack
{
    public class BoxingPacker
    {
        /// <summary>
        /// The open KeyValuePair&lt;,&gt; definition, computed once so that arrays of any
        /// KeyValuePair&lt;K, V&gt; can be recognised and written as maps.
        /// </summary>
        static Type KeyValuePairDefinitionType;

        static BoxingPacker()
        {
            KeyValuePairDefinitionType = typeof(KeyValuePair<object, object>).GetGenericTypeDefinition();
        }

        public void Pack(Stream strm, object o)
        {
            MsgPackWriter writer = new MsgPackWriter(strm);
            Pack(writer, o);
        }
        /// <summary>
        /// Packs into a temporary MemoryStream and returns its contents.
        /// </summary>
        public byte[] Pack(object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Pack(ms, o);
                return ms.ToArray();
            }
        }
        private void Pack(MsgPackWriter writer, object o)
        {
            if (o == null)
            {
                writer.WriteNil();
                return;
            }
            Type t = o.GetType();
            // A primitive type not in this list, such as Char, reaches the final else and throws.
            if (t.IsPrimitive)
            {
                if (t.Equals(typeof(Int32)))
                {
                    writer.Write((Int32)o);
                }
                else if (t.Equals(typeof(UInt32)))
                {
                    writer.Write((UInt32)o);
                }
                else if (t.Equals(typeof(Single)))
                {
                    writer.Write((Single)o);
                }
                else if (t.Equals(typeof(Double)))
                {
                    writer.Write((Double)o);
                }
                else if (t.Equals(typeof(Int64)))
                {
                    writer.Write((Int64)o);
                }
                else if (t.Equals(typeof(UInt64)))
                {
                    writer.Write((UInt64)o);
                }
                else if (t.Equals(typeof(Boolean)))
                {
                    writer.Write((Boolean)o);
                }
                else if (t.Equals(typeof(Byte)))
                {
                    writer.Write((Byte)o);
                }
                else if (t.Equals(typeof(SByte)))
                {
                    writer.Write((SByte)o);
                }
                else if (t.Equals(typeof(Int16)))
                {
                    writer.Write((Int16)o);
                }
                else if (t.Equals(typeof(UInt16)))
                {
                    writer.Write((UInt16)o);
                }
                else
                {
                    throw new System.NotSupportedException();
                }
                return;
            }
            // Checked before arrays; e.g. a Dictionary<int, int> holding 1 → 2 writes a one-entry
            // map header, then 1, then 2, with keys and values packed recursively.
            IDictionary d = o as IDictionary;
            if (d != null)
            {
                writer.WriteMapHeader(d.Count);
                foreach (DictionaryEntry e in d)
                {
                    Pack(writer, e.Key);
                    Pack(writer, e.Value);
                }
                return;
            }
            if (t.IsArray)
            {
                Array a = (Array)o;
                Type et = t.GetElementType();
                // Key and Value are read by reflection because the array's KeyValuePair type
                // arguments are only known at run time.
                if (et.IsGenericType && et.GetGenericTypeDefinition().Equals(KeyValuePairDefinitionType))
                {

                    PropertyInfo kp = et.GetProperty("Key");
                    PropertyInfo vp = et.GetProperty("Value");
                    writer.WriteMapHeader(a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        object e = a.GetValue(i);
                        Pack(writer, kp.GetValue(e, null));
                        Pack(writer, vp.GetValue(e, null));
                    }
                }
                else
                {
                    writer.WriteArrayHeader(a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        Pack(writer, a.GetValue(i));
                    }
                }
                return;
            }
            throw new System.NotSupportedException();
        }

        public object Unpack(Stream strm)
        {
            MsgPackReader reader = new MsgPackReader(strm);
            return Unpack(reader);
        }
        /// <summary>
        /// Wraps only the given slice of the buffer, so bytes after offset + size are never read.
        /// </summary>
        public object Unpack(byte[] buf, int offset, int size)
        {
            using (MemoryStream ms = new MemoryStream(buf, offset, size))
            {
                return Unpack(ms);
            }
        }
        public object Unpack(byte[] buf)
        {
            return Unpack(buf, 0, buf.Length);
        }
        /// <summary>
        /// Each call consumes exactly one complete value, which lets the array and map cases call
        /// it again for every element. A failed Read, such as at the end of the stream, throws
        /// FormatException.
        /// </summary>
        private object Unpack(MsgPackReader reader)
        {
            if (!reader.Read())
            {
                throw new System.FormatException();
            }
            switch (reader.Type)
            {
                // Signed and fixnum integers come back as ValueSigned unless they are 64-bit;
                // unsigned ones come back the same way as ValueUnsigned or ValueUnsigned64.
                case TypePrefixes.Int8:
                case TypePrefixes.Int16:
                case TypePrefixes.Int32:
                case TypePrefixes.NegativeFixNum:
                case TypePrefixes.PositiveFixNum:
                    return reader.ValueSigned;
                case TypePrefixes.Int64:
                    return reader.ValueSigned64;
                case TypePrefixes.UInt8:
                case TypePrefixes.UInt16:
                case TypePrefixes.UInt32:
                    return reader.ValueUnsigned;
                case TypePrefixes.UInt64:
                    return reader.ValueUnsigned64;
                case TypePrefixes.True:
                    return true;
                case TypePrefixes.False:
                    return false;
                case TypePrefixes.Float:
                    return reader.ValueFloat;
                case TypePrefixes.Double:
                    return reader.ValueDouble;
                case TypePrefixes.Nil:
                    return null;
                case TypePrefixes.Raw16:
                case TypePrefixes.Raw32:
                case TypePrefixes.FixRaw:
                    // Raw payloads are returned as bytes, with no string decoding.
                    byte[] rbytes = new byte[reader.Length];
                    reader.ReadValueRaw(rbytes, 0, rbytes.Length);
                    return rbytes;
                case TypePrefixes.Array16:
                case TypePrefixes.Array32:
                case TypePrefixes.FixArray:
                    object[] abytes = new object[reader.Length];
                    for (int i = 0; i < abytes.Length; ++i)
                    {
                        abytes[i] = Unpack(reader);
                    }
                    return abytes;
                case TypePrefixes.Map16:
                case TypePrefixes.Map32:
                case TypePrefixes.FixMap:
                    // Entries are added with Dictionary.Add, so a duplicate key throws
                    // ArgumentException; byte[] keys compare by reference, so two raw keys with
                    // equal content do not collide.
                    IDictionary<object, object> mbytes = new Dictionary<object, object>((Int32)reader.Length);
                    int mlen = (Int32)reader.Length;
                    for (int i = 0; i < mlen; ++i)
                    {
                        object key = Unpack(reader);
                        object val = Unpack(reader);
                        mbytes.Add(key, val);
                    }
                    return mbytes;
                // Any prefix not listed above throws FormatException.
                default:
                    throw new System.FormatException();
            }
        }
    }
}
