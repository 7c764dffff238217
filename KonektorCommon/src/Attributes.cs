/*
 * Marker attributes that attach a table, column, filter or config name, or a bare flag, to classes
 * and properties; none declares AttributeUsage, so the defaults apply.
 */
using System;

namespace Konektor.Common
{
    public class ColumnAttribute : Attribute
    {
        public string Name { get; set; }
    }
    public class ConfigAttribute : Attribute
    {
        public string Name { get; set; }
    }
    public class DeleteAttribute : Attribute { }
    public class IndexAttribute : Attribute { }
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
    }
    public class WhereAttribute : Attribute 
    { 
        public string Name { get; set; }
    }
}
