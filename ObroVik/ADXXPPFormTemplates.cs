/*
 * Supplies string arrays through fourteen static, parameterless methods of an internal class, each
 * named with a t2003 or t2005 prefix and a suffix. Every method returns a new, empty array, so
 * each result has length zero and no state passes between calls or between methods.
 */
namespace ObroVik {
    internal class ADXXPPFormTemplates {

        /// <summary>
        /// The result is never null, so callers can loop over it or read Length without a check,
        /// but indexing element 0 throws IndexOutOfRangeException.
        /// </summary>
        public static string[] t2003_CSharp() {
            return new string[] {};
        }
        public static string[] t2003_VB()
        {
            return new string[] {};
        }
        public static string[] t2003_JSharp()
        {
            return new string[] {};
        }
        public static string[] t2003_Cpp()
        {
            return new string[] {};
        }
        public static string[] t2003_CppH()
        {
            return new string[] {};
        }
        public static string[] t2003_Chrome()
        {
            return new string[] {};
        }
        public static string[] t2005_CSharp()
        {
            return new string[] {};
        }
        public static string[] t2005_VB()
        {
            return new string[] {};
        }
        public static string[] t2005_JSharp()
        {
            return new string[] {};
        }
        public static string[] t2005_Cpp()
        {
            return new string[] {};
        }
        public static string[] t2005_CppH()
        {
            return new string[] {};
        }
        public static string[] t2005_Chrome()
        {
            return new string[] {};
        }
        /// <summary>
        /// Each call allocates a fresh zero-length array, so two results compare unequal by
        /// reference even though both are empty.
        /// </summary>
        public static string[] t2003_D9()
        {
            return new string[] {};
        }
        public static string[] t2005_D10()
        {
            return new string[] {};
        }

    }
}
