namespace ObroVik {
    /// <summary>
    /// Each method returns one form template as an array of lines, one method per language and per
    /// t2003_/t2005_ prefix.
    /// </summary>
    internal class ADXXXLFormTemplates {

        /// <summary>
        /// Returns a new zero-length array rather than null, so looping over the lines emits
        /// nothing. A caller may also change the array without affecting later calls.
        /// </summary>
        public static string[] t2003_CSharp() {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2003_VB()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2003_JSharp()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2003_Cpp()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2003_CppH()
        {
           string[] x1 = new string[] {};
           return x1;
        }
        public static string[] t2003_Chrome()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_CSharp()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_VB()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_JSharp()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_Cpp()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_CppH()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        public static string[] t2005_Chrome()
        {
            string[] x1 = new string[] {};
            return x1;
        }
        /// <summary>
        /// The D9 and D10 entries behave the same way: an empty array, never null, allocated fresh
        /// each call.
        /// </summary>
        public static string[] t2003_D9()
        {
            string[] x1 = new string[] { };
            return x1;
        }
        public static string[] t2005_D10()
        {
            string[] x1 = new string[] {};
            return x1;
        }

    }
}
