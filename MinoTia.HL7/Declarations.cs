/*
 * Holds the HL7 version 3 XML namespace as a constant.
 */
namespace MinoTia.HL7
{
public struct Declarations{
    public const string SchemaVersion = "urn:hl7-org:v3";
}

}
