/*
 * Groups fourteen static, parameterless methods under an internal class, each named by a t2003 or
 * t2005 prefix with a suffix and each returning a string array. Every one returns a freshly
 * allocated empty array, so every result has zero elements and no call depends on another.
 */
namespace ObroVik {
    internal class ADXXXLFormTemplates {

        /// <summary>
        /// Code that joins or concatenates these lines gets an empty result; accessing any index
        /// throws IndexOutOfRangeException because the array has no elements.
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
        /// As with every method here, the returned array is new on each call and is never null, so
        /// its Length is 0 and it can be iterated safely.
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
