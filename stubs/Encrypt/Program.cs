// Stand-in for the product's Encrypt.exe, which can't be had: "Encrypt.exe <input> <output>"
// writes its input file to its output file unchanged. It decodes nothing.
using System;
using System.IO;

namespace Encrypt
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Encrypt.exe <input> <output>");
                return 1;
            }
            File.Copy(args[0], args[1], true);
            return 0;
        }
    }
}
