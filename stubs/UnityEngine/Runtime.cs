// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang), not the runtime: the
// few helpers that decompiled UnityScript in src/ calls.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>UnityScript's "+" where one side is text: both sides joined as text.</summary>
        public static string op_Addition(object lhs, object rhs) { return string.Concat(lhs, rhs); }
        public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
    }
}

namespace UnityScript.Lang
{
    internal static class Namespace { }
}
