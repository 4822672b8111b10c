using System.Collections.Generic;

namespace MinoTia.HL7.ITS
{
    /// <summary>A list of concept descriptors (a vocabulary's codes).</summary>
    public class CDList : List<CD>
    {
    }
}
