// Stand-in for the SQLiteNetExtensions package (not served here): only the OneToMany attribute
// and the CascadeOperation flags the models use. No ...WithChildren method exists, as nothing calls one.
// As in the package, a relationship property is no column: the attribute is a sqlite-net Ignore.
using System;

namespace SQLiteNetExtensions.Attributes
{
    [Flags]
    public enum CascadeOperation
    {
        CascadeRead = 1 << 1,
        CascadeInsert = 1 << 2,
        CascadeDelete = 1 << 3
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OneToManyAttribute : SQLite.IgnoreAttribute
    {
        public CascadeOperation CascadeOperations { get; set; }
    }
}
