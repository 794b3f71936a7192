/*
 * Declares an assembly-level attribute that can be applied more than once and whose constructor
 * ignores its string argument.
 */
using System;

namespace vc.cppcli.attributes.d
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string ignored)
        {
        }
    }
}
