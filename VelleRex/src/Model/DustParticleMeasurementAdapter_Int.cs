using System.Collections.Generic;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// This class encapsulates all conversions related to dust particle measurements
    /// </summary>
    public class DustParticleMeasurementAdapter_Int : IAdapter<ProtocolData, GeneralMeasType>
    {
        public GeneralMeasType Adapt(ProtocolData protocolData)
        {
            List<ItemsChoiceType> elementNames = new List<ItemsChoiceType>();
            List<object> elementValues = new List<object>();

            AdaptersHelper.AdaptMeasurementType(protocolData, elementValues, elementNames);

            GeneralMeasurementAdapter gma = new GeneralMeasurementAdapter();
            gma.AdaptGeneralHeaderValues(protocolData, elementValues, elementNames);

            if (protocolData.LoadRangeSpecified)
            {
                elementNames.Add(ItemsChoiceType.LoadRange);
                elementValues.Add(protocolData.LoadRange);
            }

            // The uncertainties of the dust mass and of CO, both as mass concentrations.
            if (!float.IsNaN(protocolData.MassUncertainty))
            {
                elementNames.Add(ItemsChoiceType.ParticleU);
                elementValues.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.MassUncertainty, UnitType.UNIT_MG_M3, false));
            }

            if (!float.IsNaN(protocolData.DustCOUncertainty))
            {
                elementNames.Add(ItemsChoiceType.COU);
                elementValues.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.DustCOUncertainty, UnitType.UNIT_MG_M3, false));
            }

            // The particle values and the other channels of the measurement.
            gma.AdaptChannelValues(protocolData, elementValues, elementNames);

            return new GeneralMeasType { ItemsElementName = elementNames.ToArray(), Items = elementValues.ToArray() };
        }
    }
}
