/*
 * Converts an instrument measurement value into the XML MeasValueType. The raw error code selects
 * a marker string, and any marker turns the result into a not-valid value of zero; the unit is
 * mapped by name through ProtocolHelper.SafeGetValue.
 */
using VelleRex.Xml.International;
using VelleRex.Utils;
using Obbera.Instrument;

namespace VelleRex.Model.CommonAdapters_Int
{
    public abstract class MeasValueAdapter : IAdapter<ZivMeasValue, MeasValueType>
    {
        public MeasValueType Adapt(ZivMeasValue zivMeasValue)
        {
            MeasValueType mvt = new MeasValueType();
            mvt.AverageSpecified = false;

            const float valueOnError = 0.0f;
            string errorString = string.Empty;
            // Codes 128 to 133, 138 and uint.MaxValue map to a marker string. Every other code,
            // including 0, leaves the string empty and counts as no error. The markers decide
            // validity only and are not stored in the result.
            switch (zivMeasValue.Value.dwError)
            {
                case 128:
                    errorString = "-*-*-*";
                    break;
                case 129:
                    errorString = "-++++-";
                    break;
                case 130:
                    errorString = "+----+";
                    break;
                case 131:
                    errorString = "+-+-+-";
                    break;
                case 132:
                    errorString = "-";
                    break;
                case 133:
                    errorString = "      ";
                    break;
                case 138:
                    errorString = "******";
                    break;
                case uint.MaxValue:
                    errorString = "-";
                    break;
                default:
                    errorString = string.Empty;
                    break;
            }

            mvt.Error = errorString == string.Empty ? ErrorType.ERR_NONE : ErrorType.ERR_NOT_VALID;
            mvt.ErrorSpecified = true;
            mvt.EvaluationValueSpecified = false;
            // Example: dwError 130 gives "+----+", so Error becomes ERR_NOT_VALID and Value
            // becomes 0.0 whatever fValue holds. dwError 5 gives ERR_NONE and keeps fValue.
            mvt.Value = errorString  == string.Empty ? zivMeasValue.Value.fValue : valueOnError;

            mvt.Unit = ProtocolHelper.SafeGetValue<UnitType>(zivMeasValue.Unit);
            return mvt;
        }
    }
}
