using System;

namespace MinoTia.Mapper
{
    /// <summary>Marks a property that object mapping leaves out.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreMapAttribute : Attribute
    {
    }
}
