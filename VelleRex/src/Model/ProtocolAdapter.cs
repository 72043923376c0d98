/*
 * Turns a protocol's XML text into a ProtocolData object holding header fields, channel
 * descriptions and the measured values per channel. Adapt loads the XML and has ExtractHeader fill
 * the header by searching the whole document for named elements. It then walks the elements below
 * the root, handing ChannelInfo elements to ExtractChannel and reading measurement elements
 * itself. Values of channels whose name the helper allows as non-float are kept as raw text in
 * parallel lists; all other values go through ExtractMeasuredValue, which maps instrument error
 * markers and yes/no words to numbers. The SafeGetValue overloads convert text with fallbacks, and
 * a shared static word table, lowered in the constructor, serves both boolean and measured-value
 * parsing.
 */
namespace VelleRex.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using Obbera.Base;
    using Obbera.Instrument;
    using VelleRex.Utils;
    using VelleRex.Xml;
    using VelleRex.Xml.International;

    /// <summary>
    /// Adapter from ProtocolInfo to ProtocolData. An instance holds only the device and the parsing
    /// culture, while the patterns, error markers and word tables are static and shared by every
    /// instance.
    /// </summary>
    public class ProtocolAdapter : IAdapter<ProtocolInfo, ProtocolData>
    {
        /// <summary>
        /// Sentinel id for channels that cannot be mapped. ExtractChannel and GetChannelId set it,
        /// and Adapt skips the id remap for channels that already carry it. It is a public static
        /// field, so changing it changes the sentinel for every adapter.
        /// </summary>
        public static int IgnoredChannelId = -1;
        /// <summary>
        /// Matches names holding ChannelInfo followed by digits, such as ChannelInfo3. The pattern
        /// is not anchored, so IsMatch also accepts that text inside a longer name. ExtractChannel
        /// then takes every character after the first eleven as the index.
        /// </summary>
        private static Regex ChannelPattern = new Regex(@"ChannelInfo([0-9]+)");
        /// <summary>
        /// Matches measurement element names such as M7, that is an M followed by at least one
        /// digit anywhere in the name.
        /// </summary>
        private static Regex MeasurementPattern = new Regex(@"M([0-9]+)");
        /// <summary>
        /// Matches measurement child names such as Ch2, whose characters after the first two are
        /// the channel index.
        /// </summary>
        private static Regex MeasureChannelPattern = new Regex(@"Ch([0-9]+)");

        /// <summary>
        /// Exact text for an invalid reading. ExtractMeasuredValue compares whole strings, so a
        /// value like "-1" is not treated as invalid.
        /// </summary>
        private static string Error_Invalid = "-";
        /// <summary>
        /// The under-range, over-range, out-of-range and overflow markers below are all folded into
        /// ERR_OVERFLOW by ExtractMeasuredValue.
        /// </summary>
        private static string Error_UnderRange = "+----+";
        private static string Error_OverRange = "-++++-";
        private static string Error_OutOfRange = "+-+-+-";
        private static string Error_Overflow = "++++++";

        /// <summary>
        /// Lowercased copy of the table below, filled by the constructor and used for every lookup.
        /// It is static, so all adapter instances share it and refill it.
        /// </summary>
        private static Dictionary<string, bool> stringsEvaluatingToBooleanLower = new Dictionary<string, bool>();
        /// <summary>
        /// Yes/no words in several languages mapped to their truth value. Lookups only ever reach
        /// these keys through the lowered copy, so the mixed case written here does not matter.
        /// </summary>
        private static Dictionary<string, bool> stringsEvaluatingToBoolean = new Dictionary<string, bool>
        {
            { "no", false }, //en (english)
            { "n", false }, //en (english)
            { "nein", false }, //de (german)
            { "Non", false }, //fr (french)
            { "Neen", false }, //nl (dutch)
            { "Nee", false }, //nl (dutch)
            { "Nej", false }, //sv (swedish)
            { "Hayır", false }, //tr (turkish)
            { "Nie", false }, //pl (polish)
            { "ne", false }, //cs (czech)
            { "Nu", false }, //ro (romanian)
            { "Nem", false }, //hu (hungarian)
            { "Нет", false }, //ru (russian)
            { "Не", false }, //bg (bulgarian)
            { "Não", false }, //pt (portuguese)
            { "ｲｲｴ", false }, //ja (japanese)
            { "아니오", false }, //kr (korean)
            { "否", false }, //cn (chinese)
            { "ไม่", false }, //th (thai)
            { "Όχι", false }, // el (greek)

            { "yes", true }, //en (english)
            { "y", true }, //en (english)
            { "ja", true }, //de (german)
            { "j", true }, //de (german)
            { "Oui", true }, //fr (french)
            { "Si", true },
            { "Sí", true },
            { "Evet", true }, //tr (turkish)
            { "Tak", true }, //pl (polish)
            { "da", true },
            { "Ano", true },
            { "Igen", true }, //hu (hungarian)
            { "Да", true }, //ru (russian), bg (bulgarian)
            { "Sim", true }, //pt (portuguese)
            { "ﾊｲ", true }, //ja (japanese)
            { "예", true }, //kr (korean)
            { "是", true }, //cn (chinese)
            { "ใช่", true }, //th (thai)
            { "Ναι", true }, // el (greek)
            { "Áno", true }, //sk (slowakian)
        };

        private Device device;
        private CultureInfo culture;

        /// <summary>
        /// Stores the device, starts with the invariant culture and copies the word table into its
        /// lowercase form. The ContainsKey guard matters because every construction revisits the
        /// same static dictionary, and because two words could become equal once lowered; without
        /// it, Add would throw on the duplicate key.
        /// </summary>
        public ProtocolAdapter(Device device)
        {
            this.device = device;
            this.culture = CultureInfo.InvariantCulture;

            foreach (var x in stringsEvaluatingToBoolean)
            {
                // Keys are lowered with the current culture here, while ExtractMeasuredValue and
                // the boolean SafeGetValue lower their input with Culture.
                var key = x.Key.ToLower();
                if (!stringsEvaluatingToBooleanLower.ContainsKey(key))
                {
                    stringsEvaluatingToBooleanLower.Add(key, x.Value);
                }
            }
        }

        /// <summary>
        /// Culture used for date and float parsing and for lowering text before word lookups; the
        /// integer SafeGetValue does not use it. Set it before calling Adapt so header and measured
        /// values are read with the intended separators.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }

        /// <summary>
        /// Builds the full ProtocolData for one protocol. The XML is loaded whole, and malformed
        /// text makes LoadXml throw XmlException, which is not caught here. The header is read
        /// first and the element walk second. The header's channel and value counts therefore come
        /// from the document's own elements, not from what the walk finds.
        /// </summary>
        public ProtocolData Adapt(ProtocolInfo protocol)
        {
            var document = new XmlDocument();
            document.LoadXml(protocol.ProtocolXml);

            App.Logger.Info(Localize.GetText(App.GetResourceManager(),
                "Logger.Protocol.ExtractProtocolHeader"));

            var navigator = document.CreateNavigator();

            ProtocolData protocolData = this.ExtractHeader(navigator);
            // Type and MeasurementTypeId come from the protocol record, not the XML. Type is also
            // what GetChannelId receives to choose the enum for channel ids.
            protocolData.Type = protocol.Protocol.Type;
            protocolData.MeasurementTypeId = protocol.Protocol.MeasurementTypeId;
            // ExtractHeader only runs XPath selections, but the navigator is reset explicitly so
            // the walk below always starts from the document node, wherever it was left.
            navigator.MoveToRoot();
            navigator.MoveToFirstChild();

            // skip document root element
            while (navigator.NodeType != XPathNodeType.Element)
            {
                navigator.MoveToNext();
            }

            // enter FichaProtocolo child node
            navigator.MoveToFirstChild();
            // Float and non-float channels and measurements are kept in separate lists. All four
            // are created empty, so callers get empty lists rather than null for a protocol with
            // no channel or measurement elements.
            protocolData.Channels = new List<ChannelData>();
            protocolData.ChannelsNoFloat = new List<ChannelData>();
            protocolData.Measurements = new List<Measurement>();
            protocolData.MeasurementsNoFloat = new List<MeasurementNoFloat>();
            // Maps a channel index to its ChannelData so Ch children of measurement elements can
            // be resolved. If an index repeats, the last ChannelInfo seen wins.
            var channels = new Dictionary<int, ChannelData>();

            // Indices of channels whose values stay as raw text. It is filled as ChannelInfo
            // elements are met, so only channels that come before a measurement element in
            // document order route that measurement's values to the text path.
            var noFloatChannelIndices = new List<int>();

            // Visits element siblings one after another from the current position; the node-type
            // filter skips text and comment nodes. The channel check and the measurement check
            // below are independent, so one element name could satisfy both.
            while (navigator.MoveToNext(XPathNodeType.Element))
            {
                if (ChannelPattern.IsMatch(navigator.Name))
                {
                    App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(),
                            "Logger.Protocol.ExtractChannel"), navigator.Name));

                    // ExtractChannel may already have set the ignored id when the unit was missing
                    // or the unit or average text was unreadable.
                    ChannelData channelData = ExtractChannel(navigator);

                    // remap located id to id from measurement type in header
                    if (IgnoredChannelId != channelData.Id)
                    {
                        // Worked example: a channel whose Name_CYMEMEX element is missing gets an
                        // empty name but still reaches this line if its unit was valid. Parsing
                        // the empty name then fails, and GetChannelId returns the ignored id.
                        channelData.Id = GetChannelId((MeasurementType)protocol.Protocol.Type, channelData.Name);
                    }
                    channels[channelData.Index] = channelData;
                    // The name alone decides the route. Allowed names go to ChannelsNoFloat and
                    // have their index remembered for raw-text values, and all others go to
                    // Channels. Ignored channels are still stored and listed.
                    if (ProtocolHelper.IsAllowedNoFloatChannel(channelData.Name))
                    {
                        noFloatChannelIndices.Add(channelData.Index);
                        protocolData.ChannelsNoFloat.Add(channelData);
                    }
                    else
                    {
                        protocolData.Channels.Add(channelData);
                    }
                }

                // Both dictionaries are created fresh for every element visited, measurement or
                // not, so values never carry over from one measurement element to the next.
                Dictionary<int, Tuple<float, ErrorType>> measuredValues
                    = new Dictionary<int, Tuple<float, ErrorType>>();
                Dictionary<int, string> measuredValuesNoFloat
                    = new Dictionary<int, string>();
                if (MeasurementPattern.IsMatch(navigator.Name))
                {
                    Measurement measurement;
                    measurement = default(Measurement);
                    MeasurementNoFloat measurementNoFloat;
                    measurementNoFloat = default(MeasurementNoFloat);
                    // The query starts at the document root and finds the first element with this
                    // name anywhere, then its first Time descendant. If several measurement
                    // elements share a name, each reads the time of the first. A missing or
                    // unparseable time gives DateTime.MinValue.
                    var measurementTimeNode = navigator.SelectSingleNode("//" + navigator.Name + "//Time");
                    measurement.Time = (measurementTimeNode != null) ? this.SafeGetValue(measurementTimeNode.Value, DateTime.MinValue) : DateTime.MinValue;
                    // Only direct element children are examined. Time and any child whose name
                    // lacks Ch plus digits are passed over by the loop.
                    var measurementNavigator = navigator.SelectChildren(XPathNodeType.Element);
                    int channelIndex;
                    while (measurementNavigator.MoveNext())
                    {
                        if (MeasureChannelPattern.IsMatch(measurementNavigator.Current.Name))
                        {
                            // The index is the text after the first two characters, so Ch12 gives
                            // 12. A name that matched without starting with Ch, or whose tail is
                            // not a plain integer, falls back to index 0.
                            channelIndex = this.SafeGetValue(measurementNavigator.Current.Name.Substring("Ch".Length), 0);

                            // Raw text is kept for allowed channels. Every other value, error
                            // markers included, becomes a float paired with an error type. A
                            // repeated Ch child overwrites the earlier value.
                            if (noFloatChannelIndices.Contains(channelIndex))
                            {
                                measuredValuesNoFloat[channelIndex] = measurementNavigator.Current.Value;
                            }
                            else
                            {
                                measuredValues[channelIndex] = ExtractMeasuredValue(measurementNavigator.Current.Value);
                            }
                        }
                    }

                    // Keys change from the index to the ChannelData itself. An index with no
                    // ChannelInfo seen before this point makes the channels lookup throw
                    // KeyNotFoundException, and Adapt then returns no result.
                    measurement.MeasuredValues = new Dictionary<ChannelData, Tuple<float, ErrorType>>();
                    foreach (var x in measuredValues)
                    {
                        var channel = channels[x.Key];
                        measurement.MeasuredValues[channel] = x.Value;
                    }

                    measurementNoFloat.MeasuredValues = new Dictionary<ChannelData, string>();
                    foreach (var x in measuredValuesNoFloat)
                    {
                        // Same lookup as for float values, with the same exception when the index
                        // was never registered.
                        var channel = channels[x.Key];
                        measurementNoFloat.MeasuredValues[channel] = x.Value;
                    }
                    // Each list gets one entry per measurement element, even when one of the
                    // dictionaries is empty. Position i in Measurements and in MeasurementsNoFloat
                    // therefore describes the same measurement element.
                    protocolData.Measurements.Add(measurement);
                    protocolData.MeasurementsNoFloat.Add(measurementNoFloat);
                }
            }

            return protocolData;
        }

        /// <summary>
        /// Reads header values into a new ProtocolData. Every query begins with //, so it matches
        /// the first element of that name anywhere in the document, in document order, not only
        /// inside a header section. Fields read near the start are always assigned and get NaN or
        /// MinValue when their element is missing. Most later fields are assigned only when their
        /// element exists and otherwise keep whatever the new ProtocolData holds.
        /// </summary>
        private ProtocolData ExtractHeader(XPathNavigator navigator)
        {
            var protocolData = new ProtocolData();
            var node = navigator.SelectSingleNode("//StartTime");
            // A missing element and unparseable text both give DateTime.MinValue, so callers
            // cannot tell them apart.
            protocolData.StartTime = (node != null) ? this.SafeGetValue(node.Value, DateTime.MinValue) : DateTime.MinValue;

            node = navigator.SelectSingleNode("//EndTime");
            protocolData.EndTime = (node != null) ? this.SafeGetValue(node.Value, DateTime.MinValue) : DateTime.MinValue;

            node = navigator.SelectSingleNode("//Channels");
            // Counts go through the integer SafeGetValue, so text such as "12.0", or an empty
            // element, yields 0.
            protocolData.ChannelCount = (node != null) ? this.SafeGetValue(node.Value, 0) : 0;

            node = navigator.SelectSingleNode("//Values");
            protocolData.ValueCount = (node != null) ? this.SafeGetValue(node.Value, 0) : 0;

            node = navigator.SelectSingleNode("//Fuel");
            // Fuel is kept as raw text and is null, not empty, when the element is absent.
            protocolData.Fuel = (node != null) ? node.Value : null;

            node = navigator.SelectSingleNode("//CO2max");
            // Float header values default to NaN whether the element is missing or unreadable.
            protocolData.CO2Max = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//O2Ref");
            protocolData.O2Ref = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//FuelHumidity");
            protocolData.FuelHumidity = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//HCT");
            protocolData.HCTemperature = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            // HCTUnit is assigned only when present; the same element is read again further down
            // into the same property.
            node = navigator.SelectSingleNode("//HCTUnit");
            if (node != null)
            {
                protocolData.HCTUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//SmokeNumber1");
            protocolData.SmokeNumber1 = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//SmokeNumber2");
            protocolData.SmokeNumber2 = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//SmokeNumber3");
            protocolData.SmokeNumber3 = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//SmokeNumberMean");
            protocolData.SmokeNumberAverage = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//OilDerivate");
            // A value starting with a minus, such as the invalid marker "-", leaves OilDerivate
            // unspecified. Any other value sets the specified flag even when parsing falls back to
            // false. For example, "maybe" yields specified and false, while "1" or "ja" yields
            // true.
            if ((node != null) && !node.Value.StartsWith("-"))
            {
                protocolData.OilDerivate = this.SafeGetValue(node.Value, false);
                protocolData.OilDerivateSpecified = true;
            }
          
            node = navigator.SelectSingleNode("//LoadRange");
            if (node != null)
            { 
                // Only these four exact, case-sensitive texts are recognised: German and English
                // wording for part load and for full load. Any other text clears
                // LoadRangeSpecified, and a missing element leaves both properties untouched.
                switch (node.Value)
                {               
                    case "Teillast":
                    case "Part load":
                        protocolData.LoadRange = LoadType.LOAD_PART;
                        protocolData.LoadRangeSpecified = true;
                        break;

                    case "Volllast":
                    case "Full load":                       
                        protocolData.LoadRange = LoadType.LOAD_FULL;
                        protocolData.LoadRangeSpecified = true;
                        break;

                    default:
                        protocolData.LoadRangeSpecified = false;
                        break;
                }   
            }

            node = navigator.SelectSingleNode("//MassUncertainty95");
            // The 95 percent uncertainties are parsed to floats here and read again later as raw
            // text into separate properties, so each is available both as a number and as written.
            protocolData.MassUncertainty = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//COUncertainty95");
            protocolData.DustCOUncertainty = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            node = navigator.SelectSingleNode("//NominalPower");
            protocolData.NominalPower = (node != null) ? this.SafeGetValue(node.Value, float.NaN) : float.NaN;

            // From here on, most values are copied as raw strings and assigned only when their
            // element exists.
            node = navigator.SelectSingleNode("//BoilerBrand");
            if (node != null)
            {
                protocolData.BoilerBrand = node.Value;
            }

            node = navigator.SelectSingleNode("//BoilerModel");
            if (node != null)
            {
                protocolData.BoilerModel = node.Value;
            }

            node = navigator.SelectSingleNode("//BurnerBrand");
            if (node != null)
            {
                protocolData.BurnerBrand = node.Value;
            }

            node = navigator.SelectSingleNode("//BurnerModel");
            if (node != null)
            {
                protocolData.BurnerModel = node.Value;
            }

            node = navigator.SelectSingleNode("//InjectorType");
            if (node != null)
            {
                protocolData.InjectorType = node.Value;
            }

            node = navigator.SelectSingleNode("//SerialNumberBoiler");
            if (node != null)
            {
                protocolData.SerialNumberBoiler = node.Value;
            }

            node = navigator.SelectSingleNode("//BoilerModelType");
            if (node != null)
            {
                protocolData.BoilerModelType = node.Value;
            }

            node = navigator.SelectSingleNode("//SmokeOutletType");
            if (node != null)
            {
                protocolData.SmokeOutletType = node.Value;
            }

            node = navigator.SelectSingleNode("//BoilerType");
            if (node != null)
            {
                protocolData.BoilerType = node.Value;
            }

            node = navigator.SelectSingleNode("//NoxEmissionClass");
            if (node != null)
            {
                protocolData.NoxEmissionClass = node.Value;
            }

            node = navigator.SelectSingleNode("//NoxEmissionClassGasOther");
            if (node != null)
            {
                protocolData.NoxEmissionClassGasOther = node.Value;
            }

            node = navigator.SelectSingleNode("//BoilerInitiation");
            if (node != null)
            {
                // These date fields are set only when present, and an unparseable date becomes
                // DateTime.MinValue.
                protocolData.BoilerInitiation = this.SafeGetValue(node.Value, DateTime.MinValue);
            }

            node = navigator.SelectSingleNode("//BurnerInitiation");
            if (node != null)
            {
                protocolData.BurnerInitiation = this.SafeGetValue(node.Value, DateTime.MinValue);
            }

            node = navigator.SelectSingleNode("//LastServiceHeatingSystem");
            if (node != null)
            {
                protocolData.LastServiceHeatingSystem = this.SafeGetValue(node.Value, DateTime.MinValue);
            }

            node = navigator.SelectSingleNode("//LastVisitChimneySweeper");
            if (node != null)
            {
                protocolData.LastVisitChimneySweeper = this.SafeGetValue(node.Value, DateTime.MinValue);
            }

            node = navigator.SelectSingleNode("//ActualPower");
            if (node != null)
            {
                // Power, pressure, ambient CO and draft use float.MinValue as the fallback for
                // unreadable text, unlike the NaN used for the earlier float fields. Absent
                // elements leave these properties at their initial value.
                protocolData.ActualPower = this.SafeGetValue(node.Value, float.MinValue);
            }

            node = navigator.SelectSingleNode("//ReferencePower");
            if (node != null)
            {
                protocolData.ReferencePower = this.SafeGetValue(node.Value, float.MinValue);
            }

            node = navigator.SelectSingleNode("//PressureInjection");
            if (node != null)
            {
                protocolData.PressureInjection = this.SafeGetValue(node.Value, float.MinValue);
            }

            node = navigator.SelectSingleNode("//COAmb");
            if (node != null)
            {
                protocolData.COAmb = this.SafeGetValue(node.Value, float.MinValue);
            }

            node = navigator.SelectSingleNode("//Draft");
            if (node != null)
            {
                protocolData.Draft = this.SafeGetValue(node.Value, float.MinValue);
            }

            // Attestation answers are stored as the text found in the document and are not
            // converted with the yes/no table.
            node = navigator.SelectSingleNode("//AttestationVentilationOK");
            if (node != null)
            {
                protocolData.AttestationVentilationOK = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationBoilerCleaned");
            if (node != null)
            {
                protocolData.AttestationBoilerCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationChimneyIsolationOK");
            if (node != null)
            {
                protocolData.AttestationChimneyIsolationOK = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationHotWaterSettingOK");
            if (node != null)
            {
                protocolData.AttestationHotWaterSettingOK = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTempAndTimeOK");
            if (node != null)
            {
                protocolData.AttestationTempAndTimeOK = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationHeaterUseThermostates");
            if (node != null)
            {
                protocolData.AttestationHeaterUseThermostates = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationHouseIsolationChecked");
            if (node != null)
            {
                protocolData.AttestationHouseIsolationChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationHeatingIsolationChecked");
            if (node != null)
            {
                protocolData.AttestationHeatingIsolationChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationCentralControlActive");
            if (node != null)
            {
                protocolData.AttestationCentralControlActive = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationControlTerminalUsed");
            if (node != null)
            {
                protocolData.AttestationControlTerminalUsed = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationRoomThermostatesUsed");
            if (node != null)
            {
                protocolData.AttestationRoomThermostatesUsed = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationRoomTemperatureEqual");
            if (node != null)
            {
                protocolData.AttestationRoomTemperatureEqual = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTubesClean");
            if (node != null)
            {
                protocolData.AttestationTubesClean = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationSystemWellDimensioned");
            if (node != null)
            {
                protocolData.AttestationSystemWellDimensioned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTipCondensingBoiler");
            if (node != null)
            {
                protocolData.AttestationTipCondensingBoiler = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTipBlueFlameBurner");
            if (node != null)
            {
                protocolData.AttestationTipBlueFlameBurner = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTipHeatPump");
            if (node != null)
            {
                protocolData.AttestationTipHeatPump = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTipSolarThermalEnergy");
            if (node != null)
            {
                protocolData.AttestationTipSolarThermalEnergy = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationTipBiomassIntegration");
            if (node != null)
            {
                protocolData.AttestationTipBiomassIntegration = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationPilotLightOk");
            if (node != null)
            {
                protocolData.AttestationPilotLightOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationExtraktorOk");
            if (node != null)
            {
                protocolData.AttestationExtraktorOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationConnectingPipeOk");
            if (node != null)
            {
                protocolData.AttestationConnectingPipeOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationSafetyCheck");
            if (node != null)
            {
                protocolData.AttestationSafetyCheck = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationFlowOk");
            if (node != null)
            {
                protocolData.AttestationFlowOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationExhaustSystemCleaned");
            if (node != null)
            {
                protocolData.AttestationExhaustSystemCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationBurnerCleaned");
            if (node != null)
            {
                protocolData.AttestationBurnerCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationFiltersCleaned");
            if (node != null)
            {
                protocolData.AttestationFiltersCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationHeatingCleaned");
            if (node != null)
            {
                protocolData.AttestationHeatingCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationPumpChecked");
            if (node != null)
            {
                protocolData.AttestationPumpChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationGrateCleaned");
            if (node != null)
            {
                protocolData.AttestationGrateCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationCompleteSystemChecked");
            if (node != null)
            {
                protocolData.AttestationCompleteSystemChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationRegulationChecked");
            if (node != null)
            {
                protocolData.AttestationRegulationChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationConnectionDistractionChecked");
            if (node != null)
            {
                protocolData.AttestationConnectionDistractionChecked = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationSealingOk");
            if (node != null)
            {
                protocolData.AttestationSealingOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationVentilationCleaned");
            if (node != null)
            {
                protocolData.AttestationVentilationCleaned = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationSupplySystemOk");
            if (node != null)
            {
                protocolData.AttestationSupplySystemOk = node.Value;
            }

            node = navigator.SelectSingleNode("//AttestationAshesCompletelyRemoved");
            if (node != null)
            {
                protocolData.AttestationAshesCompletelyRemoved = node.Value;
            }

            node = navigator.SelectSingleNode("//Serviceability");
            if (node != null)
            {
                protocolData.Serviceability = node.Value;
            }

            node = navigator.SelectSingleNode("//StabilizationTime");
            if (node != null)
            {
                protocolData.StabilizationTime = node.Value;
            }

            node = navigator.SelectSingleNode("//StabilizationTimeRequired");
            if (node != null)
            {
                protocolData.StabilizationTimeRequired = node.Value;
            }

            node = navigator.SelectSingleNode("//COLessThan");
            if (node != null)
            {
                protocolData.COLessThan = node.Value;
            }

            node = navigator.SelectSingleNode("//LegalRegulation");
            if (node != null)
            {
                protocolData.LegalRegulation = node.Value;
            }

            node = navigator.SelectSingleNode("//Isolation");
            if (node != null)
            {
                protocolData.Isolation = node.Value;
            }

            node = navigator.SelectSingleNode("//Controller");
            if (node != null)
            {
                protocolData.Controller = node.Value;
            }

            node = navigator.SelectSingleNode("//CirculationOfAir");
            if (node != null)
            {
                protocolData.CirculationOfAir = node.Value;
            }

            node = navigator.SelectSingleNode("//ParticleRaw");
            if (node != null)
            {
                protocolData.ParticleRaw = node.Value;
            }

            node = navigator.SelectSingleNode("//FirmwareVersionProbe");
            if (node != null)
            {
                protocolData.FirmwareVersionProbe = node.Value;
            }

            node = navigator.SelectSingleNode("//FirmwareVersionBox");
            if (node != null)
            {
                protocolData.FirmwareVersionBox = node.Value;
            }

            node = navigator.SelectSingleNode("//LastServiceProbe");
            if (node != null)
            {
                protocolData.LastServiceProbe = node.Value;
            }

            node = navigator.SelectSingleNode("//LastServiceBox");
            if (node != null)
            {
                protocolData.LastServiceBox = node.Value;
            }

            node = navigator.SelectSingleNode("//SerialNumberProbe");
            if (node != null)
            {
                protocolData.SerialNumberProbe = node.Value;
            }

            node = navigator.SelectSingleNode("//SerialNumberBox");
            if (node != null)
            {
                protocolData.SerialNumberBox = node.Value;
            }

            node = navigator.SelectSingleNode("//COUncertainty95");
            if (node != null)
            {
                protocolData.COUncertainty95 = node.Value;
            }

            node = navigator.SelectSingleNode("//MassUncertainty95");
            if (node != null)
            {
                protocolData.MassUncertainty95 = node.Value;
            }

            node = navigator.SelectSingleNode("//MassUncertainty75");
            if (node != null)
            {
                protocolData.MassUncertainty75 = node.Value;
            }

            node = navigator.SelectSingleNode("//AmbientTemperature");
            if (node != null)
            {
                protocolData.AmbientTemperature = node.Value;
            }

            node = navigator.SelectSingleNode("//AmbientTemperatureUnit");
            if (node != null)
            {
                protocolData.AmbientTemperatureUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//AmbientHumidity");
            if (node != null)
            {
                protocolData.AmbientHumidity = node.Value;
            }

            node = navigator.SelectSingleNode("//ParticleLimit");
            if (node != null)
            {
                protocolData.ParticleLimit = node.Value;
            }

            // Short names such as AT, CO and NOX match only elements with exactly that name, so CO
            // and COUnit are separate queries. Each still takes the first element of that name
            // found anywhere in the document.
            node = navigator.SelectSingleNode("//AT");
            if (node != null)
            {
                protocolData.AT = node.Value;
            }

            node = navigator.SelectSingleNode("//ATUnit");
            if (node != null)
            {
                protocolData.ATUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//ATPrecision");
            if (node != null)
            {
                protocolData.ATPrecision = node.Value;
            }

            node = navigator.SelectSingleNode("//CO");
            if (node != null)
            {
                protocolData.CO = node.Value;
            }

            node = navigator.SelectSingleNode("//COUnit");
            if (node != null)
            {
                protocolData.COUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//COPrecision");
            if (node != null)
            {
                protocolData.COPrecision = node.Value;
            }

            node = navigator.SelectSingleNode("//NOX");
            if (node != null)
            {
                protocolData.NOX = node.Value;
            }

            node = navigator.SelectSingleNode("//NOXUnit");
            if (node != null)
            {
                protocolData.NOXUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//NOXPrecision");
            if (node != null)
            {
                protocolData.NOXPrecision = node.Value;
            }

            node = navigator.SelectSingleNode("//CO2meas");
            if (node != null)
            {
                protocolData.CO2meas = node.Value;
            }

            node = navigator.SelectSingleNode("//CO2measUnit");
            if (node != null)
            {
                protocolData.CO2measUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//CO2measPrecision");
            if (node != null)
            {
                protocolData.CO2measPrecision = node.Value;
            }

            node = navigator.SelectSingleNode("//O2meas");
            if (node != null)
            {
                protocolData.O2meas = node.Value;
            }

            node = navigator.SelectSingleNode("//O2measUnit");
            if (node != null)
            {
                protocolData.O2measUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//O2measPrecision");
            if (node != null)
            {
                protocolData.O2measPrecision = node.Value;
            }

            // SmokeNumberMean and, further down, HCT were parsed to floats above; here their raw
            // text goes into separate properties.
            node = navigator.SelectSingleNode("//SmokeNumberMean");
            if (node != null)
            {
                protocolData.SmokeNumberMean = node.Value;
            }

            node = navigator.SelectSingleNode("//SmokePumpNumber");
            if (node != null)
            {
                protocolData.SmokePumpNumber = node.Value;
            }

            node = navigator.SelectSingleNode("//Cycle");
            if (node != null)
            {
                protocolData.Cycle = node.Value;
            }

            node = navigator.SelectSingleNode("//Duration");
            if (node != null)
            {
                protocolData.Duration = node.Value;
            }

            node = navigator.SelectSingleNode("//HCT");
            if (node != null)
            {
                protocolData.HCT = node.Value;
            }

            node = navigator.SelectSingleNode("//HCTUnit");
            if (node != null)
            {
                protocolData.HCTUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//ParticleText");
            if (node != null)
            {
                protocolData.ParticleText = node.Value;
            }

            node = navigator.SelectSingleNode("//RequiredPeriod");
            if (node != null)
            {
                protocolData.RequiredPeriod = node.Value;
            }


            // FuelHumidity and NominalPower are parsed again with the same fallback. These
            // assignments happen only when the element exists, so the earlier NaN for a missing
            // element stays in place.
            node = navigator.SelectSingleNode("//FuelHumidity");
            if (node != null)
            {
                protocolData.FuelHumidity = SafeGetValue(node.Value, float.NaN);
            }

            node = navigator.SelectSingleNode("//NominalPower");
            if (node != null)
            {
                protocolData.NominalPower = SafeGetValue(node.Value, float.NaN);
            }

            node = navigator.SelectSingleNode("//NOxSurcharge");
            if (node != null)
            {
                protocolData.NOxSurcharge = node.Value;
            }

            // Values was parsed into ValueCount above; this keeps the original text as well.
            node = navigator.SelectSingleNode("//Values");
            if (node != null)
            {
                protocolData.Values = node.Value;
            }

            node = navigator.SelectSingleNode("//PipelineVolumeLit");
            if (node != null)
            {
                protocolData.PipelineVolumeLit = node.Value;
            }

            node = navigator.SelectSingleNode("//CheckPressure");
            if (node != null)
            {
                protocolData.CheckPressure = node.Value;
            }

            node = navigator.SelectSingleNode("//CheckPressureUnit");
            if (node != null)
            {
                protocolData.CheckPressureUnit = node.Value;
            }

            node = navigator.SelectSingleNode("//TestPassed");
            if (node != null)
            {
                protocolData.TestPassed = node.Value;
            }

            node = navigator.SelectSingleNode("//TesterName");
            // TesterName starts as an empty string, so it is never null even when the element is
            // missing.
            protocolData.TesterName = string.Empty;
            if (node != null)
            {
                protocolData.TesterName = node.Value;
            }

            return protocolData;
        }

        /// <summary>
        /// Builds the ChannelData for one ChannelInfo element. The index comes from the element
        /// name after the eleven characters of ChannelInfo, so ChannelInfo4 gives 4 and an
        /// unparseable tail gives 0. Name, unit, precision and average are read from descendants of
        /// the first element in the document that has this name. A missing unit, or a unit or
        /// average text that is not an enum member name, marks the channel with the ignored id
        /// instead of failing.
        /// </summary>
        private ChannelData ExtractChannel(XPathNavigator navigator)
        {
            ChannelData channelData;
            channelData = default(ChannelData);
            channelData.Index = SafeGetValue(navigator.Name.Substring("ChannelInfo".Length), 0);

            // A missing name element leaves the name empty and is logged as an extra channel. The
            // channel is still returned, and Adapt still stores it.
            var node = navigator.SelectSingleNode("//" + navigator.Name + "//Name_CYMEMEX");
            channelData.Name = (node != null) ? node.Value : string.Empty;
            if (node == null)
            {
                App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Protocol.IgnoreExtraChannel"), channelData.Index));
            }

            node = navigator.SelectSingleNode("//" + navigator.Name + "//Unit_CYMEMEX");
            try
            {
                // Without a unit element the channel gets UNIT_NONE and the ignored id, which also
                // stops Adapt from remapping it.
                if (node == null)
                {
                    channelData.Unit = UnitType.UNIT_NONE;
                    channelData.Id = IgnoredChannelId;
                }
                else
                {
                    // The enum parse is case-sensitive. SafeGetValue logs and rethrows a failure,
                    // and the catch below absorbs it so one bad unit does not stop the whole
                    // protocol.
                    channelData.Unit = this.SafeGetValue<UnitType>(node.Value);
                }
            }
            catch (Exception)
            {
                channelData.Id = IgnoredChannelId;
                channelData.Unit = UnitType.UNIT_NONE;
            }

            node = navigator.SelectSingleNode("//" + navigator.Name + "//Precision");
            // Precision falls back to 0 when missing or unreadable and has no effect on whether
            // the channel is ignored.
            channelData.Precision = (node != null) ? this.SafeGetValue(node.Value, 0.0f) : 0.0f;

            node = navigator.SelectSingleNode("//" + navigator.Name + "//Average");
            try
            {
                // A missing average is allowed and gives AVG_NONE without touching the id. Only
                // text that fails the enum parse marks the channel as ignored.
                channelData.Average = (node != null) 
                    ? this.SafeGetValue<AvgType>(node.Value)
                    : AvgType.AVG_NONE;
            }
            catch (Exception)
            {
                channelData.Id = IgnoredChannelId;
                channelData.Average = AvgType.AVG_NONE;
            }

            return channelData;
        }

        /// <summary>
        /// Converts one measured text into a float and an error type. The marker checks only set
        /// the error type, and the text still goes through the float parse. Markers such as "-" or
        /// "++++++" fail that parse and give NaN, so an error value arrives as NaN with
        /// ERR_NOT_VALID or ERR_OVERFLOW. Yes/no words give 1 or 0 with ERR_NONE, and ordinary
        /// numbers parse with Culture, so "12.5" becomes 12.5 with ERR_NONE.
        /// </summary>
        protected Tuple<float, ErrorType> ExtractMeasuredValue(string stringValue)
        {
            var errorType = ErrorType.ERR_NONE;
            if (Error_Invalid == stringValue)
            {
                errorType = ErrorType.ERR_NOT_VALID;
            }

            if (Error_UnderRange == stringValue 
                || Error_OverRange == stringValue 
                || Error_OutOfRange == stringValue
                || Error_Overflow == stringValue)
            {
                errorType = ErrorType.ERR_OVERFLOW;
            }

            // Try to recognize a non-floating point errors.
            var key = stringValue.ToLower(this.Culture);
            // Lowering with Culture lets Yes, YES and yes all hit the same entry; a true entry
            // becomes 1 and a false entry 0.
            if (stringsEvaluatingToBooleanLower.ContainsKey(key))
            {
                return new Tuple<float, ErrorType>(stringsEvaluatingToBooleanLower[key] ? 1 : 0, errorType);
            }

            // Everything else, including an empty string, goes through the float parse and becomes
            // NaN when it cannot be read.
            var value = this.SafeGetValue(stringValue, float.NaN);
            return new Tuple<float, ErrorType>(value, errorType);
        }

        /// <summary>
        /// Maps a channel name to an id by parsing it as a member name of one of two enums. The
        /// four measurement types listed use ItemsChoiceType1, and every other type uses
        /// ItemsChoiceType. The id is the member's integer value. An empty name or one that is not
        /// a member makes Enum.Parse throw ArgumentException, which is logged and turned into the
        /// ignored id.
        /// </summary>
        protected int GetChannelId(MeasurementType measurementType, string channelName)
        {
            int id;
            try
            {
                switch (measurementType)
                {
                    case MeasurementType.ItalianMedian:
                    case MeasurementType.MeasProgLeakageRate:
                    case MeasurementType.MeasProgMaintest:
                    case MeasurementType.MeasProgPretest:
                        id = (int)Enum.Parse(typeof(ItemsChoiceType1), channelName);
                        break;

                    default:
                        id = (int)Enum.Parse(typeof(ItemsChoiceType), channelName);
                        break;
                }
            }
            catch (ArgumentException)
            {
                App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(
                    App.GetResourceManager(),
                    "Logger.Protocol.IgnoreInvalidChannel"), channelName));
                id = IgnoredChannelId;
            }

            return id;
        }

        /// <summary>
        /// Parses a date with Culture and no style flags. Null, empty or unreadable text returns
        /// the supplied default, so each caller decides what absence means.
        /// </summary>
        protected DateTime SafeGetValue(string stringValue, DateTime defaultValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return defaultValue;

            DateTime value;
            if (DateTime.TryParse(stringValue, this.Culture, DateTimeStyles.None, out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// Parses a float with NumberStyles.Any and Culture, which accepts signs, exponents, group
        /// separators and currency symbols. Under the invariant culture "1,250.5" reads as 1250.5
        /// and "1e3" as 1000. Null, empty or unreadable text returns the default.
        /// </summary>
        protected float SafeGetValue(string stringValue, float defaultValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return defaultValue;

            float value;
            if (float.TryParse(stringValue, NumberStyles.Any, this.Culture, out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// Parses an integer without a format provider, so it follows the current culture rather
        /// than Culture. "42" gives 42, while "4.2" or an empty string gives the default.
        /// </summary>
        protected int SafeGetValue(string stringValue, int defaultValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return defaultValue;

            int value;
            if (int.TryParse(stringValue, out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// Tries three readings in order. First, true or false text through bool.TryParse; then an
        /// integer, where any nonzero value is true ("2" gives true, "0" false); then the lowered
        /// yes/no table ("Oui" gives true). Text that matches none of them returns the default.
        /// </summary>
        protected bool SafeGetValue(string stringValue, bool defaultValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return defaultValue;

            bool value;
            if (bool.TryParse(stringValue, out value))
                return value;

            int v;
            if (int.TryParse(stringValue, out v))
                return 0 != v;

            var key = stringValue.ToLower(this.Culture);
            if (stringsEvaluatingToBooleanLower.ContainsKey(key))
                return stringsEvaluatingToBooleanLower[key];

            return defaultValue;
        }

        /// <summary>
        /// Parses a member name of TEnum case-sensitively. On any failure it logs the offending
        /// text and the enum's name and rethrows, so callers must catch, as ExtractChannel does.
        /// </summary>
        protected TEnum SafeGetValue<TEnum>(string stringValue)
        {
            try
            {
                return (TEnum)Enum.Parse(typeof(TEnum), stringValue, false);
            }
            catch
            {
                App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(
                    App.GetResourceManager(),
                    "Logger.Protocol.InvalidEnumeratedValue"), stringValue, typeof(TEnum).Name));
                // The bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }
    }
}
