// Namespaces that the HL7 files import with `using` but from which they take no type.
namespace MinoTia.HL7.ITS.Attributes { }
namespace MinoTia.HL7.DataTypes { }
namespace MinoTia.HL7.Serialization { }
namespace MinoTia.Base { }
namespace MinoTia.Reflection { }
namespace MinoTia.Types.Text { }
namespace MinoTia.Util { }
namespace MinoTia.HL7.Datatypes { }
