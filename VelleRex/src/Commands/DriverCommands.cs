using VelleRex.Utils;
using VelleRex.Xml.International;

namespace ZIVDriver.Commands
{
    /// <summary>
    /// I &lt;out.xml&gt;: writes the information of the connected instrument.
    /// </summary>
    public class InstrumentInfoCommand : Command
    {
        public InstrumentInfoCommand() : base("I", 1)
        {
        }

        public override void Execute(string[] args)
        {
            Answer(driver => driver.GetInstrumentInformation(), args[0]);
        }
    }

    /// <summary>
    /// S &lt;PcToInstrument.xml&gt; &lt;out.xml&gt;: sends the customers' locations to the instrument.
    /// When the request asks for it, the measurements on the instrument are deleted after a
    /// successful transmission.
    /// </summary>
    public class SendCommand : Command
    {
        public SendCommand() : base("S", 2)
        {
        }

        public override void Execute(string[] args)
        {
            PcToInstrumentType request = XmlSerializeHelper.Deserialize<PcToInstrumentType>(args[0]);
            Answer(driver =>
            {
                TransmissionResultType result = driver.SendLocationsToInstrument(request);
                if (request.Control != null && request.Control.DeleteMeasurements && result.TransmissionState == TransmissionStateType.STATE_OK)
                {
                    driver.ClearMeasurements();
                }
                return result;
            }, args[1]);
        }
    }

    /// <summary>
    /// R &lt;TransmissionInfo.xml&gt; &lt;out.xml&gt;: writes the measurements read from the instrument.
    /// </summary>
    public class ReceiveCommand : Command
    {
        public ReceiveCommand() : base("R", 2)
        {
        }

        public override void Execute(string[] args)
        {
            TransmissionInfoType request = XmlSerializeHelper.Deserialize<TransmissionInfoType>(args[0]);
            Answer(driver => driver.ReceiveMeasurementsFromInstrument(request), args[1]);
        }
    }

    /// <summary>
    /// O &lt;SingleStart.xml&gt; &lt;out.xml&gt;: writes the current values of the instrument.
    /// </summary>
    public class OnlineValuesCommand : Command
    {
        public OnlineValuesCommand() : base("O", 2)
        {
        }

        public override void Execute(string[] args)
        {
            SingleStartType request = XmlSerializeHelper.Deserialize<SingleStartType>(args[0]);
            Answer(driver => driver.ReadOnlineValues(request), args[1]);
        }
    }
}
