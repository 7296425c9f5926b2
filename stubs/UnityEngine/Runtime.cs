// Stand-in for the UnityScript runtime (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang), not the
// runtime: the few helpers that decompiled UnityScript in src/ calls.
using System;

namespace Boo.Lang
{
    internal static class Namespace { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>UnityScript's "+" where one side is text: both sides joined as text.</summary>
        public static string op_Addition(object lhs, object rhs) { return string.Concat(lhs, rhs); }
        public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
        /// <summary>Numbers and bools compare by value (false equals 0).</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if ((lhs is IConvertible) && (rhs is IConvertible) && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array a) { return a.Length; }
    }
}
