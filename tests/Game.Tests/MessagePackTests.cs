/*
 * Round-trips boxed values through MsgPack's BoxingPacker and checks the types that come back,
 * along with the exceptions for unsupported values and short input.
 */
using System;
using System.Collections.Generic;
using MsgPack;
using Xunit;

public class MessagePackTests
{
    [Fact]
    public void PackThenUnpackGivesTheValuesBack()
    {
        BoxingPacker packer = new BoxingPacker();
        object[] values = {
            1, -5, 300, 70000, 5000000000L, 1.5f, 2.25, true, false, null, new byte[] { 1, 200 },
            new object[] { 1, 2.5f }, new Dictionary<object, object> { { 1, true } },
            new[] { new KeyValuePair<int, int>(3, 4) }
        };
        // An array unpacks to object[], so the result can be indexed by position.
        object[] back = (object[])packer.Unpack(packer.Pack(values));
        // Positive values past the fixnum range come back unsigned: the original types are not restored.
        Assert.Equal(new object[] { 1, -5, 300u, 70000u, 5000000000UL, 1.5f, 2.25, true, false, null }, back[..10]);
        // The byte array comes back as an array of numbers, with 200 unsigned.
        Assert.Equal(new object[] { 1, 200u }, (object[])back[10]);
        Assert.Equal(new object[] { 1, 2.5f }, (object[])back[11]);
        Assert.Equal(true, ((IDictionary<object, object>)back[12])[1]);
        // The KeyValuePair array is packed as a map, so it reads back as a dictionary.
        Assert.Equal(4, ((IDictionary<object, object>)back[13])[3]);
    }

    [Fact]
    public void UnsupportedTypesAndShortDataThrow()
    {
        BoxingPacker packer = new BoxingPacker();
        Assert.Throws<NotSupportedException>(() => packer.Pack('x'));
        Assert.Throws<NotSupportedException>(() => packer.Pack(new object[] { 1, "text" }));
        byte[] packed = packer.Pack(new object[] { 1, 2, 3 });
        // Cutting off the last byte leaves the array unfinished, and Unpack throws.
        Assert.Throws<FormatException>(() => packer.Unpack(packed, 0, packed.Length - 1));
    }
}
