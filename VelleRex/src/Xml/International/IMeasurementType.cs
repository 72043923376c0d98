/*
 * Contract for measurement types holding mixed Items with a parallel array of element names.
 */
namespace VelleRex.Xml.International
{
    public interface IMeasurementType<TChoice>
    {
        object[] Items { get; set; }

        TChoice[] ItemsElementName { get; set; }
    }
}
