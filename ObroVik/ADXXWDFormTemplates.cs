/*
 * Holds fourteen static, parameterless methods, each returning a string array and each named by a
 * t2003 or t2005 prefix plus a suffix. All of them build and return a new empty array, so nothing
 * is cached, no field is shared, and the order of calls makes no difference to any result.
 */
namespace ObroVik {
    internal class ADXXWDFormTemplates {

        /// <summary>
        /// A foreach over this result runs zero times, and Length is 0; the array is non-null, so
        /// no null guard is needed before use.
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
        /// Because a new array is created per call, callers that keep and compare results by
        /// reference see distinct objects every time.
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
