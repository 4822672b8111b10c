namespace TORSATRA.VistaIntegration.FacadeContracts.Admin
{
    /// <summary>
    /// The VistA data type as the facade names it: the same value as TORSATRA.Utils.VistaDataType,
    /// converting to and from it implicitly.
    /// </summary>
    public struct VistaDataType
    {
        private readonly Utils.VistaDataType value;

        private VistaDataType(Utils.VistaDataType value)
        {
            this.value = value;
        }

        public static implicit operator Utils.VistaDataType(VistaDataType type)
        {
            return type.value;
        }

        public static implicit operator VistaDataType(Utils.VistaDataType type)
        {
            return new VistaDataType(type);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
