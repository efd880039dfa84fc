namespace ObroVik {
    /// <summary>
    /// Supplies form template text as line arrays, with one static method per language and per
    /// t2003_/t2005_ prefix.
    /// </summary>
    internal class ADXXPPFormTemplates {

        /// <summary>
        /// Yields a new zero-length array, not null. Iterating it writes no lines, and changes to
        /// it stay local to that caller.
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
        /// The D9 and D10 variants return the same kind of result: empty, never null, and a new
        /// instance per call.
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
