/*
 * Reads one named argument of a type's custom attribute from reflection metadata, without creating
 * an instance of the attribute.
 */
using System;
using System.Collections.Generic;

namespace Konektor.Extension
{
    public static class ObjectExtension
    {
        public static ReturnType ReadAttribute<ReturnType, AttributeType>(this Type value, string attrName)
        {
            var custAttrList = new List<System.Reflection.CustomAttributeData>(value.CustomAttributes);
            // Takes the first attribute whose type exactly equals AttributeType, and searches only
            // its named arguments, not its constructor arguments.
            var namedArg = new List<System.Reflection.CustomAttributeNamedArgument>(custAttrList.Find(c => c.AttributeType == typeof(AttributeType)).NamedArguments);
            var arg = namedArg.Find(a => a.MemberName == attrName);

            return (ReturnType)arg.TypedValue.Value;
        }
    }
}
