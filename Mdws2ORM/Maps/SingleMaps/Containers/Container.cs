namespace Mdws2ORM.Maps.SingleMaps.Containers
{
    /// <summary>Holds the one value read by a single map.</summary>
    public class Container<T>
    {
        public T Item { get; set; }
    }
}
