/// <summary>
/// 对无符号位进行操作
/// </summary>
public static class ByteUtil
{
    /// <summary>
    /// True when OR-ing the bit in leaves the value unchanged, which means the bit was already set;
    /// value 5 with index 2 gives true.
    /// </summary>
    public static bool GetBit(uint value, int index)
    {
        return value == (value | ((uint)1 << index));
    }

    public static uint SetBit(uint value, int index, bool boolean)
    {
        if (boolean)
        {
            value = value | ((uint)1 << index);
        }
        else
        {
            value = value & ~((uint)1 << index);
        }

        return value;
    }

    /// <summary>
    /// Lists the lowest length bits, least significant first; value 6 with length 3 gives false,
    /// true, true.
    /// </summary>
    public static bool[] ToBitArray(uint value, int length)
    {
        bool[] result = new bool[length];
        for (int i = 0; i < length; i++)
        {
            result[i] = ((value & 1) == 1);
            value >>= 1;
        }
        return result;
    }
}
