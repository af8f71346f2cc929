// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt, ObscuredFloat,
// ObscuredBool and ObscuredString.
// Each value is kept XOR-encoded with a key of its own (cryptoKey); the all-zero default of a struct
// (key 0, hidden 0) decodes to 0 / 0f / false, as a fresh field must. Reads decode, so the game only
// ever sees the plain value. Arithmetic and ordering go through the implicit conversions to the
// plain type; equality, ObscuredInt's ++/-- and ToString are declared here.
using System;
using System.Globalization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredKeys
    {
        static int last = Environment.TickCount;

        // A new key for each stored value; any non-zero int will do.
        public static int Next()
        {
            last = unchecked(last * 1103515245 + 12345);
            return last == 0 ? 0x5A5A5A5A : last;
        }
    }

    /// <summary>
    /// Unlike Anti-Cheat Toolkit's ObscuredInt, these fields carry no SerializeField, so Unity
    /// keeps no value set in the Inspector or saved in a scene, and such a field reads as 0. There
    /// is also no fake copy checked by a cheating detector, and no call to read the encrypted value
    /// or change the key.
    /// </summary>
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>, IFormattable
    {
        int cryptoKey;
        int hiddenValue;

        ObscuredInt(int value)
        {
            cryptoKey = ObscuredKeys.Next();
            hiddenValue = value ^ cryptoKey;
        }

        int Decrypt()
        {
            return hiddenValue ^ cryptoKey;
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Decrypt(); }

        public static ObscuredInt operator ++(ObscuredInt value) { return new ObscuredInt(value.Decrypt() + 1); }
        public static ObscuredInt operator --(ObscuredInt value) { return new ObscuredInt(value.Decrypt() - 1); }

        public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.Decrypt() == b.Decrypt(); }
        public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.Decrypt() != b.Decrypt(); }

        public bool Equals(ObscuredInt other) { return Decrypt() == other.Decrypt(); }
        public override bool Equals(object obj)
        {
            if (obj is ObscuredInt o) return Equals(o);
            if (obj is int i) return Decrypt() == i;
            return false;
        }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredInt other) { return Decrypt().CompareTo(other.Decrypt()); }

        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    /// <summary>
    /// As with ObscuredInt, Unity serializes neither private field, so a scene or Inspector value
    /// reads as 0f here, unlike the toolkit's ObscuredFloat.
    /// </summary>
    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>, IComparable<ObscuredFloat>, IFormattable
    {
        int cryptoKey;
        int hiddenValue;

        ObscuredFloat(float value)
        {
            cryptoKey = ObscuredKeys.Next();
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
        }

        float Decrypt()
        {
            return BitConverter.Int32BitsToSingle(hiddenValue ^ cryptoKey);
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Decrypt(); }

        public static bool operator ==(ObscuredFloat a, ObscuredFloat b) { return a.Decrypt() == b.Decrypt(); }
        public static bool operator !=(ObscuredFloat a, ObscuredFloat b) { return a.Decrypt() != b.Decrypt(); }

        public bool Equals(ObscuredFloat other) { return Decrypt().Equals(other.Decrypt()); }
        public override bool Equals(object obj)
        {
            if (obj is ObscuredFloat o) return Equals(o);
            if (obj is float f) return Decrypt().Equals(f);
            return false;
        }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredFloat other) { return Decrypt().CompareTo(other.Decrypt()); }

        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    /// <summary>
    /// Unity serializes neither field here either, so a scene or Inspector value reads as false,
    /// unlike the toolkit's ObscuredBool.
    /// </summary>
    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        int cryptoKey;
        int hiddenValue;

        ObscuredBool(bool value)
        {
            cryptoKey = ObscuredKeys.Next();
            hiddenValue = (value ? 1 : 0) ^ cryptoKey;
        }

        bool Decrypt()
        {
            return (hiddenValue ^ cryptoKey) != 0;
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.Decrypt(); }

        public static bool operator ==(ObscuredBool a, ObscuredBool b) { return a.Decrypt() == b.Decrypt(); }
        public static bool operator !=(ObscuredBool a, ObscuredBool b) { return a.Decrypt() != b.Decrypt(); }

        public bool Equals(ObscuredBool other) { return Decrypt() == other.Decrypt(); }
        public override bool Equals(object obj)
        {
            if (obj is ObscuredBool o) return Equals(o);
            if (obj is bool b) return Decrypt() == b;
            return false;
        }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public override string ToString() { return Decrypt().ToString(); }
    }

    /// <summary>A string kept as XOR-encoded chars; null converts to null, as a plain string would.</summary>
    [Serializable]
    public sealed class ObscuredString : IEquatable<ObscuredString>
    {
        readonly char cryptoKey;
        readonly char[] hiddenChars;

        ObscuredString(string value)
        {
            cryptoKey = (char)(ObscuredKeys.Next() & 0x7FFF | 1);
            hiddenChars = value.ToCharArray();
            for (int i = 0; i < hiddenChars.Length; i++)
            {
                hiddenChars[i] = (char)(hiddenChars[i] ^ cryptoKey);
            }
        }

        string Decrypt()
        {
            char[] plain = new char[hiddenChars.Length];
            for (int i = 0; i < plain.Length; i++)
            {
                plain[i] = (char)(hiddenChars[i] ^ cryptoKey);
            }
            return new string(plain);
        }

        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString value) { return value == null ? null : value.Decrypt(); }

        public static bool operator ==(ObscuredString a, ObscuredString b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.Decrypt() == b.Decrypt();
        }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return !(a == b); }

        public bool Equals(ObscuredString other) { return !ReferenceEquals(other, null) && Decrypt() == other.Decrypt(); }
        public override bool Equals(object obj)
        {
            if (obj is ObscuredString o) return Equals(o);
            if (obj is string s) return Decrypt() == s;
            return false;
        }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public override string ToString() { return Decrypt(); }
    }
}
