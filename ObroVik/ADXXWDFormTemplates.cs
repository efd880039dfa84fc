namespace ObroVik {
    /// <summary>
    /// Holds the form templates as line arrays, one static method for each language and each
    /// t2003_/t2005_ prefix.
    /// </summary>
    internal class ADXXWDFormTemplates {

        /// <summary>
        /// A fresh empty array is built on every call, never null. Callers therefore see zero lines
        /// and can modify the result without changing what the next call returns.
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
        /// t2003_D9 and t2005_D10 follow the same rule: empty, non-null, newly allocated.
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
