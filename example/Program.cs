/*
 * Prints each command-line argument with the resource string of that name, or a notice when none
 * exists.
 */
using System;
using LocalResources.Properties;

namespace Example {
    public static class Program {
        
        public static void Main(string[] args) {
            foreach (string name in args) {
                string text = Resources.ResourceManager.GetString(name, Resources.Culture);
                // GetString returns null for unknown names.
                Console.WriteLine(name + ": " + (text ?? "no such string"));
            }
        }
    }
}
