using System;

namespace TORSATRA.Utils
{
    /// <summary>Marks a property whose dates are converted between UTC and facility time.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConvertDateTimeAttribute : Attribute
    {
    }

    /// <summary>Marks a property that the facility time conversion skips.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotConvertDateTimeAttribute : Attribute
    {
    }
}
