using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using VelleRex.Xml.International;
using Obbera.Instrument;
using Obbera.Base;


namespace VelleRex.Model
{
    /// <summary>
    /// The Instrument class is the base class for all concrete instrument implementations.
    /// It consolidates all common functionality, like connect, disconnect, read protocols
    /// or send locations.
    /// </summary>
    /// <seealso cref="ObberaInstrumentObbera330Factory.HighLevel.Instrument330_2004"/>
    /// <seealso cref="VelleRex.Model.Obbera300_Int.Instrument300_Int"/>
    /// <seealso cref="VelleRex.Model.Obbera330.Instrument330"/>
    public abstract class Instrument : IDisposable
    {
        /// <summary>
        /// Holds some info tables for each supported instrument.
        /// </summary>
        private struct NamesTableEntry
        {
            /// <summary>
            /// Family of the instrument.
            /// </summary>
            public DeviceType  Family;
            /// <see cref="DeviceSubtype"/>
            public DeviceSubtype  SubType;
            /// <summary>
            /// Type name of the instrument as displayed to the user.
            /// </summary>
            public String  TypeName;
            /// <summary>
            /// Additional properties of the instrument.
            /// </summary>
            public InstrumentPropertiesType Properties;

            public NamesTableEntry(DeviceType family, DeviceSubtype subType, 
                String typeName, InstrumentPropertiesType properties)
            {
                Family = family;
                SubType = subType;
                TypeName = typeName;
                this.Properties = properties;
            }
        }//struct NamesTableEntry

        /// <summary>
        /// Provides an time interval in which two subsequent connections (or disconnections) 
        /// are advisable. It's value is heuristic and (currently) a constant, see CR 117021.
        /// </summary>
        protected static TimeSpan TimeBetweenSubsequentConnections = new TimeSpan(0, 0, 1);


        /// <summary>
        /// Ten minutes allowed between clock values.
        /// </summary>
        protected static TimeSpan AllowedTimeDeviance = TimeSpan.FromMinutes(10);


        /// <summary>
        /// Addditional information about supported instruments.
        /// </summary>
        static NamesTableEntry[] namesTable = new NamesTableEntry[]
            {
                new NamesTableEntry( DeviceType.Obbera320, 
                    DeviceSubtype.Obbera320, NonTranslatableResources.Obbera320DeviceName,
                    InstrumentPropertiesType.PROP_CUST_NAME | 
                    InstrumentPropertiesType.PROP_INST_NUMBER), 

                new NamesTableEntry( DeviceType.Obbera330,
                    DeviceSubtype.Obbera330_1, NonTranslatableResources.Obbera330_1_DeviceName,
                    default(InstrumentPropertiesType) ), 

                new NamesTableEntry( DeviceType.Obbera330,
                    DeviceSubtype.Obbera330_2, NonTranslatableResources.Obbera330_2_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME ), 

                new NamesTableEntry( DeviceType.Obbera330,
                    DeviceSubtype.Obbera330_3, NonTranslatableResources.Obbera330_3_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME ), 

                new NamesTableEntry( DeviceType.Obbera330,
                    DeviceSubtype.Obbera330_1_LL, NonTranslatableResources.Obbera330_1_LL_DeviceName,
                    default(InstrumentPropertiesType) ), 

                new NamesTableEntry( DeviceType.Obbera330,
                    DeviceSubtype.Obbera330_2_LL, NonTranslatableResources.Obbera330_2_LL_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME ), 

                new NamesTableEntry( DeviceType.Obbera331, 
                    DeviceSubtype.Obbera330_1, NonTranslatableResources.Obbera330_1_LL_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME | 
                    InstrumentPropertiesType.PROP_INST_NUMBER),

                new NamesTableEntry( DeviceType.Obbera331, 
                    DeviceSubtype.Obbera330_2, NonTranslatableResources.Obbera330_2_LL_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME |
                    InstrumentPropertiesType.PROP_INST_NUMBER),

                new NamesTableEntry( DeviceType.Obbera331,
                    DeviceSubtype.Obbera330_1_LL, NonTranslatableResources.Obbera330_1_LL_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME |
                    InstrumentPropertiesType.PROP_INST_NUMBER), 

                new NamesTableEntry( DeviceType.Obbera331,
                    DeviceSubtype.Obbera330_2_LL, NonTranslatableResources.Obbera330_2_LL_DeviceName, 
                    InstrumentPropertiesType.PROP_CUST_NAME |
                    InstrumentPropertiesType.PROP_INST_NUMBER),

                new NamesTableEntry( DeviceType.Obbera300, 
                    DeviceSubtype.Obbera300, NonTranslatableResources.Obbera300DeviceName,
                    InstrumentPropertiesType.PROP_CUST_NAME | 
                    InstrumentPropertiesType.PROP_INST_NUMBER), 
            };


        private Device device;


        /// <see cref="Subtype"/>
        private DeviceSubtype deviceSubtype;


        /// <summary>
        /// Holds the connection status. Needed to be able disconnect in Dispose(bool)
        /// without a check of <code>Device.Connected</code>.
        /// </summary>
        private bool isConnected;


        Dictionary<object, int> measurementsMap;


        /// <summary>
        /// Deallocation Flag.
        /// </summary>
        private bool disposed; 


        protected Instrument(Device device)
        {
            this.device = device;

            deviceSubtype = DeviceSubtype.Invalid;
        }


        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.100).aspx
        /// https://msdn.microsoft.com/en-us/library/ms244737(v=vs.100).aspx
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing once disposed, but the flag is only set on the disposing
            // path.
            if (disposed)
                return;

            if (disposing)
            {
                // "... To free additional resources in derived classes, 
                // override the virtual Dispose method..."
                // http://msdn.microsoft.com/de-de/library/b1yfkh5e(v=vs.100).aspx

                // <what to dispose of>
                Disconnect();
                
                if(null != Device)
                {
                    Device.Dispose();
                    // The field is cleared so Device returns null after disposal.
                    device = null;
                }
                
                disposed = true;

                // </what to dispose of>
            }
        }//Dispose


        public Device Device
        {
            get
                {
                    return device;
                }
        }
        
        
        /// <summary>
        /// Secure access to device type. All other type related information might be derive from that value.
        /// To get access to the type string call <code>DeviceTypeString</code>, it may not be available until 
        /// connecting to the instrument.
        /// </summary>
        /// <seealso cref="DeviceTypeString"/>
        public DeviceSubtype Subtype
        {
            get
                {
                    if(disposed)
                        throw new ObjectDisposedException(GetType().Name);


                    // The subtype is looked up once and cached; an unknown order number leaves it
                    // Invalid, so the lookup runs again on each access.
                    if(DeviceSubtype.Invalid == deviceSubtype)
                    {
                        if(null != Device)
                        {
                            // The order number is read by reflection because it is looked up by
                            // name on the runtime type of Device.
                            PropertyInfo prop = Device.GetType().GetProperty("OrderNumber");
                        
                            // A Device type without an OrderNumber property is treated as an error
                            // instead of an Invalid subtype.
                            if(null == prop)
                                throw new Exception(string.Format(CultureInfo.CurrentCulture,
                                    Localize.GetText(App.GetResourceManager(), "Instrument.Info.InvalidOrderNumber"),
                                    Device.GetType().Name));


                            string orderNumber = prop.GetValue(Device, null) as string;

                            // Several order numbers map to the same subtype; an unknown one leaves
                            // the subtype Invalid, which makes Name and Properties throw.
                            switch(orderNumber)
                            {
                            // Obbera 320
                            case "0632 3220":
                                deviceSubtype = DeviceSubtype.Obbera320;
                                break;

                            // Obbera 320 Neider
                            case "0632 6032":
                                deviceSubtype = DeviceSubtype.Obbera320;
                                break;


                            // Obbera 330-1
                            case "0632 3301":
                                deviceSubtype = DeviceSubtype.Obbera330_1;
                                break;

                            // Obbera 330-2
                            case "0632 3302":
                                deviceSubtype = DeviceSubtype.Obbera330_2;
                                break;
                            
                            // Obbera 330-3
                            case "0632 3303":
                                deviceSubtype = DeviceSubtype.Obbera330_3;
                                break;
                            // Obbera 330-3 Neider
                            case "0632 3350":
                                deviceSubtype = DeviceSubtype.Obbera335;
                                break;

                            // Obbera 330-1 LL
                            case "0632 3304":
                                deviceSubtype = DeviceSubtype.Obbera330_1_LL;
                                break;

                            // Obbera 330-2 LL
                            case "0632 3305":
                                deviceSubtype = DeviceSubtype.Obbera330_2_LL;
                                break;
                            // Obbera 330-2 LL Neider
                            case "0632 3340":
                                deviceSubtype = DeviceSubtype.Obbera340;
                                break;

                            // Obbera 330-1 Polen
                            case "0632 3306":
                                deviceSubtype = DeviceSubtype.Obbera330_1;
                                break;
                            // Obbera 330-2 Polen
                            case "0632 3307":
                                deviceSubtype = DeviceSubtype.Obbera330_2;
                                break;
                            // Obbera 330-1 USA
                            case "0632 6033":
                                deviceSubtype = DeviceSubtype.Obbera330_1;
                                break;
                            // Obbera 330-2 USA
                            case "0632 6034":
                                deviceSubtype = DeviceSubtype.Obbera330_2;
                                break;


                            // Obbera 300
                            case "0633 3002":
                                deviceSubtype = DeviceSubtype.Obbera300;
                                break;
                        
                            default:
                                break;
                            }//switchorder number
                        }//null != device
                    }//if
                        
                    return deviceSubtype;
                }
        }


        /// <summary>
        /// Connects to the instrument if not already been connected.
        /// </summary>
        public void Connect()
        {
            App.Logger.Info(Localize.GetText(
                    App.GetResourceManager(), "Logger.Instr.Connect"));  


            // The info line is logged even when already connected and nothing is done.
            if(IsConnected)
                return;


            if(null == Device)
            {
                Exception e = new Exception(Localize.GetText(
                    App.GetResourceManager(), "Instrument.NoDevice"));
                App.Logger.Error(e.Message, e);

                throw e;
            }

            Device.Connect();

            // The flag is set only after Device.Connect returns, so a failed connect leaves the
            // instrument disconnected.
            isConnected = true;
        }
        
        
        /// <summary>
        /// Disconnects from the instrument if it has been connected.
        /// </summary>
        public void Disconnect()
        {
            // Only the isConnected flag is checked, not the device, so a device that dropped the
            // link unnoticed is still disconnected here.
            if(!IsConnected)
                return;


            if(null == Device)
            {
                Exception e = new Exception(Localize.GetText(
                    App.GetResourceManager(), "Instrument.NoDevice"));
                App.Logger.Error(e.Message, e);
                throw e;
            }

            App.Logger.Info(Localize.GetText(
                    App.GetResourceManager(), "Logger.Instr.Disconnect"));


            Device.Disconnect();
            isConnected = false;
            // Disconnect blocks for the pause so the next connect waits at least this long.
            Thread.Sleep(TimeBetweenSubsequentConnections);
        }
        
        
        /// <summary>
        /// Queries if the instrument is already connected.
        /// </summary>
        public bool IsConnected
        {
            get
                {
                    return isConnected;
                }
        }


        /// <summary>
        /// Provides the type name that is displayed in the Obbera Office system to 
        /// the user.
        /// </summary>
        public string Name
        {
            get
            {
                if(disposed)
                    throw new ObjectDisposedException(GetType().Name);


                // The first entry matching family and subtype wins; later entries with the same
                // pair are never reached.
                for(int i = 0; i < namesTable.Length; i++)
                {
                    if(namesTable[i].Family == Device.DeviceType &&
                        namesTable[i].SubType == Subtype)
                    {
                        return namesTable[i].TypeName;
                    }
                }

                throw new Exception(string.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), 
                    "Instrument.Info.InvalidFamilySubtypePair"),
                    Device.DeviceType, Subtype));
            }//get
        }//Name


        public virtual InstrumentPropertiesType Properties
        {
            get
            {
                if(disposed)
                    throw new ObjectDisposedException(GetType().Name);


                // Every instrument gets these base properties; table entries only add flags.
                InstrumentPropertiesType properties = 
                    InstrumentPropertiesType.PROP_CUST_NUMBER |
                    InstrumentPropertiesType.PROP_EDITABLE | 
                    InstrumentPropertiesType.PROP_SINGLE |
                    InstrumentPropertiesType.PROP_CUST_DB;


                for(int i = 0; i < namesTable.Length; i++)
                {
                    if(namesTable[i].Family == Device.DeviceType &&
                        namesTable[i].SubType == Subtype)
                    {
                        properties |= namesTable[i].Properties;
                        return properties;
                    }
                }

                throw new Exception(string.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), 
                    "Instrument.Info.InvalidFamilySubtypePair"),
                    Device.DeviceType, Subtype));
            }
        }//Properties
        



        /// <summary>
        /// Retrieves all the information about the instrument, 
        /// like its order number 
        /// or its firmware version.
        /// </summary>
        /// <returns>User-oriented machine information.</returns>
        public InstrumentType GetInformation()
        {
            if(disposed)
                throw new ObjectDisposedException(GetType().Name);
            
            if(null == Device)
            {
                Exception e = new Exception(Localize.GetText(
                    App.GetResourceManager(), "Commands.I.UnexpectedNullDevice"));
                App.Logger.Error(e.Message, e);
                throw e;
            }

            App.Logger.Info(Localize.GetText(
                App.GetResourceManager(), "Logger.GetInstrumentInformation"));


            return RetrieveInfo();
        }

        protected abstract InstrumentType RetrieveInfo();

        
        /// <summary>
        /// Send all locations from a list of customers to an instrument.
        /// Locations already existing on the instrument are not sent again.
        /// </summary>
        /// <param name="customers">from database</param>
        /// <exception cref="InvalidLocationsException">In case some locations could 
        /// not be sent, e.g. due to missing memory on the instrument, or some locations
        /// are invalid.</exception>
        public void LoadLocations(CustomerType[] customers)
        {
            if(disposed)
                throw new ObjectDisposedException(GetType().Name);


            LocationDescr[] existingLocations = Device.GetAllLocations();

            DumpLocations(existingLocations);


            //Text to locations
            List<LocationInfo> allLocations = new List<LocationInfo>();
            
            foreach(CustomerType customer in customers)
            {
                allLocations.AddRange(CustomerToLocationAdapter.Adapt(customer));
            }
            
            // Only valid locations are sent; invalid ones are reported later through the
            // exception.
            var validLocations = allLocations.Where(l => l.Status == LocationValidityStatus.Valid).ToList();


            //Removes doublettes
            IEnumerable<LocationDescr> sendLocations =
                validLocations.GroupBy(p => new {p.Location.strFolder, p.Location.strLocation})
                    .Select(g => g.First().Location);


            //removes existing locations on device
            IEnumerable<LocationDescr> existingLocationDescriptions = existingLocations
                .GroupBy(p => new { p.strFolder, p.strLocation })
                .Select(g => g.First());


            // Locations already on the device are skipped by folder and location alone, so changed
            // names or roads of an existing location are not sent.
            LocationDescr[] newLocations = sendLocations.Except(existingLocationDescriptions, new LocationEqualityComparer()).ToArray();

            App.Logger.Info(Localize.GetText(App.GetResourceManager(),
                    "Logger.S.SendLocations"));
            
            
            int freePlaceForLocations = 0;


            {
                List<string>  errorMessages = new List<string>();

                List<string>  errorLocationDetails = new List<string>();


                try
                {
                    // The count returned by SendLocationsToDevice is not used; success is judged
                    // from a second device read.
                    SendLocationsToDevice( newLocations );


                    try
                    {
                        LocationDescr[]  updatedLocations = Device.GetAllLocations();
          
                        DumpLocations( updatedLocations );


                        // Free space is judged by how many locations the device gained. Example:
                        // 40 before, 45 after and 8 to send gives an insufficient-memory message
                        // for 3.
                        freePlaceForLocations =
                            updatedLocations.Length
                                - existingLocations.Length;
                    }
                    catch(Exception e)
                    {
                      // Only log; it worked before, so every location counts as stored.
                      App.Logger.Warn(e);
                      freePlaceForLocations = newLocations.Length;
                    }


                    if(freePlaceForLocations < newLocations.Length)
                    {
                        errorMessages.Add(String.Format(CultureInfo.CurrentCulture,
                            Localize.GetText(App.GetResourceManager(),
                            "Instrument.S.InsufficientMemory"),
                            (newLocations.Length - freePlaceForLocations )));
                    }//if


                    // Statuses greater than Valid count as invalid, so this depends on the enum
                    // order with Valid lowest.
                    IEnumerable<LocationInfo> invalidLocations = allLocations.Where(
                        l => l.Status > LocationValidityStatus.Valid).ToList();
                        
                    int invalidLocationsCount = invalidLocations.Count();
                    if( invalidLocationsCount > 0 )
                    {
                        // transmits the count of invalid locations to the error message
                        errorMessages.Add(String.Format(CultureInfo.CurrentCulture,
                            Localize.GetText(App.GetResourceManager(),
                            "Instrument.S.InvalidLocationsCount"),
                            invalidLocationsCount)); 


                        foreach(LocationInfo location in invalidLocations)
                        {
                            errorLocationDetails.Add(location.Details);
                        }
                    }//if
                }
                catch(DeviceException e)
                {
                    App.Logger.Error(Localize.GetText(App.GetResourceManager(), 
                        "Logger.DeviceError") + e.Message,  e);

                    // Ignore the missing memory warning.
                    if(DeviceError.MemoryFull != e.DeviceError)
                    {
                        errorMessages.Add(String.Format(CultureInfo.CurrentCulture,
                            Localize.GetText(App.GetResourceManager(),
                            "Instrument.S.TransferError"),  e.Message));
                    }
                }//catch
 
                
                // Returns error message(s), no locations
                if(0 != errorMessages.Count)
                {
                    string totalErrorMessages = String.Join(
                        Environment.NewLine, errorMessages);

                    InvalidLocationsException e = null;
                    if(0 < errorLocationDetails.Count)
                    {
                        string totalLocationDetails =
                            String.Join( Environment.NewLine, errorLocationDetails );


                        // Details of invalid locations go into an inner exception, keeping the
                        // outer message to the summary lines.
                        e = new InvalidLocationsException(totalErrorMessages,
                            new InvalidLocationsException(totalLocationDetails));
                    } 
                    else
                    {
                        e = new InvalidLocationsException(totalErrorMessages);
                    }

                    App.Logger.Error(e);
                    throw e;
                }//if
            }//block
        }//LoadLocations()
        
        
        /// <summary>
        /// Updates all the locations on the instrument.
        /// </summary>
        /// <param name="locations">locations we want to send to the device.</param>
        protected void UpdateLocations( LocationDescr []  locations )
        {
            App.Logger.Info(Localize.GetText(
                    App.GetResourceManager(), "Logger.S.UpdateLocations"));  
            
            // Transmission may break because of changed CurrentUICulture, store and re-set:
            CultureInfo UICulture = Thread.CurrentThread.CurrentUICulture;

            foreach( LocationDescr location in  locations )
            {
                Device.ChangeLocation( location );

                // The UI culture is reset after each ChangeLocation call, as the comment above
                // says transmission can change it.
                Thread.CurrentThread.CurrentUICulture = UICulture;
            }//foreach
        }//UpdateLocations


        /// <summary>
        /// Transfers locations to instrument.
        /// </summary>
        /// <param name="locations">locations we want to send to the device.</param>
        protected abstract int  SendLocationsToDevice(LocationDescr[]  locations);
        

        private void DumpLocations(LocationDescr[]  existingLocations)
        {
            int  DisplayCount = 0;


            StringWriter  writer = new StringWriter(CultureInfo.CurrentCulture);
            
            writer.WriteLine(String.Format(CultureInfo.CurrentCulture, 
                Localize.GetText(App.GetResourceManager(), "Logger.S.LocationsAvailableOnDevice"),
                existingLocations.Length));
            
            foreach( LocationDescr  anInstalledLocation  in existingLocations )
            {
                writer.WriteLine( 
                    String.Format (CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Logger.S.LocationOnDevice"),
                        ++DisplayCount,
                        anInstalledLocation.strFolder,
                        anInstalledLocation.strLocation,
                        anInstalledLocation.strName,
                        anInstalledLocation.strRoad ,
                        anInstalledLocation.Fuel ) ); // int !
            }
            
            // The whole dump is written as one debug log entry.
            App.Logger.Debug(writer);
        }//DumpLocations


        /// <summary>
        /// Reads the protocols from the instrument.
        /// </summary>
        /// <returns>list of customer instances.</returns>
        public List<CustomerType> ReadMeasurements()
        {
            if(disposed)
                throw new ObjectDisposedException(GetType().Name);


            // The map is rebuilt on every read, so it only holds types of the latest call.
            measurementsMap = new Dictionary<object, int>();
            
            Protocols  protocols = Device.Protocols;
            
            
            // read out all protocols available in instr
            List<ProtocolInfo>  protocolInfoList = new List<ProtocolInfo>();
            {
                int  counter = 1;
            
                // Reading maps onto the progress range 30..80. Example: with 10 protocols each
                // step adds 5, so protocol 4 reports 50. With no protocols the step is 0 and the
                // loop is skipped.
                float progressStep = 
                    protocols.Count > 0 ? (float)(80 - 30) / (float)protocols.Count : 0f;
            
                foreach(Protocol currentProtocol in protocols)
                {
                    // A single unreadable protocol aborts the whole read; nothing read so far is
                    // returned.
                    try
                    {
                        protocolInfoList.Add(
                            new ProtocolInfo( currentProtocol, Device.ReadProtocol(currentProtocol)));
                    }
                    catch(Exception e)
                    {
                        string errorMessage =
                            String.Format( 
                                Localize.GetText(App.GetResourceManager(), 
                                "Instrument.R.ProblemReading"),
                                currentProtocol.Location.strDeleteName + "/" +
                                currentProtocol.StartTime );

                        throw new Exception(errorMessage, e); 
                    }
                    
                    App.UpdateProgress(
                        (int)(30 + progressStep * counter), 
                        Localize.GetText(App.GetResourceManager(), "Progress.ReadingMeasurements") + " (" +
                            counter + "/" + protocols.Count + ")");

                    ++counter;
                }//foreach
            }//block

            DumpProtocols(protocolInfoList);


            App.Logger.Info(Localize.GetText(App.GetResourceManager(),
                "Logger.R.FilteringProtocols"));
            List<ProtocolInfo>  protocolsFiltered = null;
            // The 2004 instrument is filtered by folder, location and day only, keeping one
            // protocol per day whatever its type; all other instruments keep every protocol.
            if( this is Obbera330_2004.Instrument330_2004_Int ) // if 2004, otherwise normal
                protocolsFiltered = FilterProtocols2004(protocolInfoList);
            else
                protocolsFiltered = FilterProtocols(protocolInfoList);




            List<CustomerType>  customers = new List<CustomerType>();
            foreach(ProtocolInfo protocol in protocolsFiltered)
            {
                App.Logger.Info(
                    String.Format(CultureInfo.CurrentCulture,
                    Localize.GetText( App.GetResourceManager(), "Logger.R.Adapt"),
                    protocol.Protocol.Type, protocol.Protocol.Location.strDeleteName, 
                    protocol.Protocol.EndTime));
                

                CustomerType customer = MeasurementsAdapter.Adapt( protocol);
                // Only the first fireplace and its first item are checked, and Fireplace[0] throws
                // if the array is empty. A customer that fails the check is dropped without a log
                // entry.
                if(null != customer && 
                    (null != customer.Fireplace[0]) && 
                    (null != customer.Fireplace[0].Items[0]))
                {
                    customers.Add( customer );

                    // The first item of the first fireplace is the key, so a later protocol
                    // yielding the same item object overwrites the stored type.
                    measurementsMap[ customer.Fireplace[0].Items[0] ] = protocol.Protocol.Type;
                }
            }//foreach custCount


            App.UpdateProgress(80, Localize.GetText(App.GetResourceManager(), "Progress.ProcessingData"));


            // Merge multipple protocols per customer per fireplace to one
            // Merge protocols of same type on same fireplace (n*ltm --> 1*ltm):
            App.Logger.Info(Localize.GetText(App.GetResourceManager(),
                "Logger.R.MergeCustomers"));
            // Merging joins customers with the same CustomerId, and within them fireplaces with
            // the same Address.Name.
            return MergeCustomers(customers);
        }//ReadMeasurements
        
        
        /// <summary>
        /// Builds a display path for a protocol.
        /// </summary>
        /// <param name="protocol">protocol information to return the path for</param>
        /// <returns>filename for easy protocol display</returns>
        private static string GetProtocolDisplayPath( Protocol  protocol )
        {
            
            // Note: protocol.Location.LocationIsNew and protocol.Location.FolderIsNew
            // do not always work, so we had to hack the old style way for the deprecated 
            // instruments.
        
            string  location = protocol.Location.strLocation;
            if( protocol.Location.LocationIsNew )
                location = protocol.Location.strLocationName;


            string  folder = protocol.Location.strFolder;
            if( protocol.Location.FolderIsNew )
                folder = protocol.Location.strCustomerOrCompanyName;


            return folder + "/" + location + "/" + protocol.StartTime;
        }//GetProtocolDisplayPath


        /// <summary>
        /// Returns all protocols from the instrument unfiltered.
        /// </summary>
        /// <param name="protocols">list of protocols</param>
        /// <returns>list of the protocols</returns>
        private List<ProtocolInfo> FilterProtocols(IEnumerable<ProtocolInfo> protocols)
        {
            return protocols.ToList();
        }//FilterProtocols
        
        
        /// <summary>
        /// Filters the protocols from the instrument to create a list of all unique protocols
        /// per date, location and protocol type, keeping the latest one of each day.
        /// </summary>
        /// <param name="protocols">list of protocols to be filtered</param>
        /// <returns>list of uniqued protocols</returns>
        private List<ProtocolInfo> FilterProtocolsGerman(IEnumerable<ProtocolInfo> protocols)
        {
            Dictionary<Tuple<string, string, DateTime, int>, ProtocolInfo> filteredProtocolsDictionary =
                new Dictionary<Tuple<string, string, DateTime, int>, ProtocolInfo>();


            int protocolCount = 0;
            
            
            foreach (ProtocolInfo protocol in protocols)
            {
                ++protocolCount;

                // The key includes the protocol type, so protocols of different types on the same
                // day and location are all kept.
                var protocolKey = new Tuple<string, string, DateTime, int> (
                    protocol.Protocol.Location.strFolder, 
                    protocol.Protocol.Location.strLocation, 
                    protocol.Protocol.EndTime.Date, 
                    (int)protocol.Protocol.Type);
                
                if (!filteredProtocolsDictionary.ContainsKey(protocolKey))
                {
                    filteredProtocolsDictionary[protocolKey] = protocol;
                }
                else
                {
                    ProtocolInfo existingProtocol = filteredProtocolsDictionary[protocolKey];
                    // On equal dates only a strictly later time of day replaces the kept protocol;
                    // with equal end times the first one met stays.
                    if (protocol.Protocol.EndTime.TimeOfDay > existingProtocol.Protocol.EndTime.TimeOfDay)
                    {
                        filteredProtocolsDictionary[protocolKey] = protocol;
                    }
                }
            }//foreach

            List<ProtocolInfo> filteredProtocols = new List<ProtocolInfo>(filteredProtocolsDictionary.Values);
            // Sort relies on ProtocolInfo's own ordering, since no comparer is passed.
            filteredProtocols.Sort();
            
            App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                Localize.GetText(App.GetResourceManager(), "Logger.R.FilteringProtocolsDone"),
                protocolCount, filteredProtocolsDictionary.Values.Count));

            return filteredProtocols;
        }//FilterProtocols
        
        /// <summary>
        /// Filters the protocols from the instrument to create a list of all unique protocols
        /// per date and location, keeping the latest one of each day.
        /// </summary>
        /// <param name="protocols">list of protocols to be filtered</param>
        /// <returns>list of uniqued protocols</returns>
        private List<ProtocolInfo> FilterProtocols2004(IEnumerable<ProtocolInfo> protocols)
        {
            Dictionary<Tuple<string, string, DateTime>, ProtocolInfo> filteredProtocolsDictionary =
                new Dictionary<Tuple<string, string, DateTime>, ProtocolInfo>();


            int protocolCount = 0;
            
            
            foreach (ProtocolInfo protocol in protocols)
            {
                ++protocolCount;

                var protocolKey = new Tuple<string, string, DateTime> (
                    protocol.Protocol.Location.strFolder, 
                    protocol.Protocol.Location.strLocation, 
                    protocol.Protocol.EndTime.Date);
                
                if (!filteredProtocolsDictionary.ContainsKey(protocolKey))
                {
                    filteredProtocolsDictionary[protocolKey] = protocol;
                }
                else
                {
                    ProtocolInfo existingProtocol = filteredProtocolsDictionary[protocolKey];
                    // Strictly later only: of two protocols ending at the same time, the first one
                    // read is kept.
                    if (protocol.Protocol.EndTime.TimeOfDay > existingProtocol.Protocol.EndTime.TimeOfDay)
                    {
                        filteredProtocolsDictionary[protocolKey] = protocol;
                    }
                }
            }//foreach

            List<ProtocolInfo> filteredProtocols = new List<ProtocolInfo>(filteredProtocolsDictionary.Values);
            filteredProtocols.Sort();
            
            App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                Localize.GetText(App.GetResourceManager(), "Logger.R.FilteringProtocolsDone"),
                protocolCount, filteredProtocolsDictionary.Values.Count));

            return filteredProtocols;
        }//FilterProtocols


        /// <summary>
        /// Merge the custumer protocol together
        /// </summary>
        /// <param name="customers">list of read customers</param>
        /// <returns>list of merged customers</returns>
        private List<CustomerType> MergeCustomers(List<CustomerType> customers)
        {
            Dictionary<string, List<CustomerType>> mergedCustomers = new Dictionary<string, List<CustomerType>>();
            foreach (CustomerType customer in customers)
            {
                // CustomerId is the dictionary key; a null id makes ContainsKey throw.
                if (!mergedCustomers.ContainsKey(customer.CustomerId))
                {
                    mergedCustomers[customer.CustomerId] = new List<CustomerType>();
                }
                mergedCustomers[customer.CustomerId].Add(customer);
            }//foreach
            
            List<CustomerType> result = new List<CustomerType>();
            foreach (KeyValuePair<string, List<CustomerType>> customerKeyValuePair in mergedCustomers)
            {
                List<FireplaceType> fireplaces = new List<FireplaceType>();
                foreach (CustomerType customer in customerKeyValuePair.Value)
                {
                    fireplaces.AddRange(customer.Fireplace);
                }
                fireplaces = MergeFireplaces(fireplaces);
                AssignFireplaceIds(fireplaces);
                
                // A customer whose fireplaces all end up without measurements is left out of the
                // result.
                if (0 < fireplaces.Count)
                {
                    // The first customer of each group takes all merged fireplaces; the other
                    // customer objects of the group are discarded.
                    customerKeyValuePair.Value[0].Fireplace = fireplaces.ToArray();
                    result.Add(customerKeyValuePair.Value[0]);
                }
                
                App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.R.MergeFireplacesDone"),
                    result.Count, customerKeyValuePair.Key));
            }//foreach
            
            App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                Localize.GetText(App.GetResourceManager(), "Logger.R.MergeCustomersDone"),
                result.Count));

            return result;
        }//MergeCustomers


        /// <seealso cref="MergeCustomers"/>
        private List<FireplaceType> MergeFireplaces(List<FireplaceType> fireplaces)
        {
            Dictionary<string, List<FireplaceType>> mergedFireplaces = new Dictionary<string, List<FireplaceType>>();
            foreach (FireplaceType fireplace in fireplaces)
            {
                // Address.Name is the key; a null Address throws, and so does a null name when
                // used as key.
                if (!mergedFireplaces.ContainsKey(fireplace.Address.Name))
                {
                    mergedFireplaces[fireplace.Address.Name] = new List<FireplaceType>();
                }
                mergedFireplaces[fireplace.Address.Name].Add(fireplace);
            }

            List<FireplaceType> result = new List<FireplaceType>();
            foreach (KeyValuePair<string, List<FireplaceType>> fireplaceKeyValuePair in mergedFireplaces)
            {
                List<object> measurements = new List<object>();
                foreach (FireplaceType fireplace in fireplaceKeyValuePair.Value)
                {
                    // assign last fuel because the first one could be wrong
                    //     (for some strange reason fuel is the first measurement, not the normal data)
                    if (fireplace != fireplaceKeyValuePair.Value[0] && fireplace.Fuel != null)
                    {
                        fireplaceKeyValuePair.Value[0].Fuel = fireplace.Fuel;
                    }
                    // assign last boiler because the first one could be wrong
                    //     (for some strange reason fuel is the first measurement, not the normal data)
                    if (fireplace != fireplaceKeyValuePair.Value[0] && fireplace.Boiler != null)
                    {
                        fireplaceKeyValuePair.Value[0].Boiler = fireplace.Boiler;
                    }
                    // assign last tester because the first one could be wrong
                    //     (for some strange reason fuel is the first measurement, not the normal data)
                    if (fireplace != fireplaceKeyValuePair.Value[0] && fireplace.Tester != null)
                    {
                        fireplaceKeyValuePair.Value[0].Tester = fireplace.Tester;
                    }
                    // Measurements are appended in the order the fireplaces appear, which follows
                    // the order of the filtered protocols.
                    measurements.AddRange(fireplace.Items); // or Location ... (note: it is an Adress also)
                }//foreach
                // A fireplace group with no measurements at all is dropped from the result.
                if (measurements != null && 0 < measurements.Count)
                {
                    fireplaceKeyValuePair.Value[0].Items = measurements.ToArray();
                    result.Add(fireplaceKeyValuePair.Value[0]);
                }

                App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.R.MergeMeasurementsDone"),
                    result.Count, fireplaceKeyValuePair.Key));
            }//foreach
            return result;
        }//MergeFireplaces


        /// <summary>
        /// Merges the measurements of type T taken at the same time into one.
        /// </summary>
        private List<object>  MergeMeasurements<T, TChoice>(List<object> measurements) 
            where T : IMeasurementType<TChoice>, new()
        {
            // Returns null rather than an empty list when the input is empty or starts with null.
            if(null == measurements ||
                0 == measurements.Count ||
                null == measurements[0])
            {
                return null;
            }


            List<object> result = new List<object>();
            Dictionary<DateTime, List<T>>   measurementDictionary = 
                new Dictionary<DateTime, List<T>>();


            foreach(var measurement in measurements)
            {
                // Measurements that are not of type T pass through unchanged; those of type T are
                // grouped by the DateTime in Items[0], which must hold a DateTime or the cast
                // throws.
                if(measurement.GetType().IsAssignableFrom(typeof(T)))
                {
                    T myMeasurement = (T) measurement;

                    if(!measurementDictionary.ContainsKey((DateTime)myMeasurement.Items[0]))
                    {
                        measurementDictionary[(DateTime)myMeasurement.Items[0]] = new List<T>();
                    }
                    measurementDictionary[(DateTime)myMeasurement.Items[0]].Add(myMeasurement);
                }
                else
                {
                    result.Add(measurement);
                }
            }//foreach(var measurement in measurements


            MeasurementsMerger<T, TChoice> merger = new MeasurementsMerger<T, TChoice>();


            foreach(KeyValuePair<DateTime, List<T>> measurementKeyValuePair in measurementDictionary)
            {
                result.Add(merger.Adapt(measurementKeyValuePair.Value));
                
                App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.R.MergeMeasurementItems"),
                        measurementKeyValuePair.Value.Count,
                        typeof(T).Name,
                        measurementKeyValuePair.Key));
            }//foreach

            
            return result;
        }//MergeMeasurements<T, TChoice>
        
        
        private List<object> RemoveSmokeNumbers(List<object> measurements)
        {
            // Returns null for empty input; otherwise the same list comes back with its
            // measurements edited in place.
            if(null == measurements || 0 == measurements.Count || null == measurements[0])
                return null;


            List<ItemsChoiceType>  excludedElementNames =
                new List<ItemsChoiceType>() {
                    ItemsChoiceType.Soot_1,
                    ItemsChoiceType.Soot_2,
                    ItemsChoiceType.Soot_3,
                    ItemsChoiceType.SootAvg,
                    ItemsChoiceType.OilDeriv };


            foreach(object measurement in measurements)
            {
                IMeasurementType<ItemsChoiceType> typeMeasurement =
                    measurement as IMeasurementType<ItemsChoiceType>;

                if(null == typeMeasurement)
                    continue;


                int index = 0;
                List<object> items = new List<object>();
                List<ItemsChoiceType> itemsElementNames = new List<ItemsChoiceType>();
            
                // Items and ItemsElementName are walked by one shared index, so both arrays must
                // be the same length and in the same order.
                foreach(ItemsChoiceType itemsElementName in typeMeasurement.ItemsElementName)
                {
                    if(!excludedElementNames.Contains(itemsElementName))
                    {
                        items.Add(typeMeasurement.Items[index]);
                        itemsElementNames.Add(itemsElementName);
                    }//if
                    ++index;
                }//foreach


                typeMeasurement.Items = items.ToArray();
                typeMeasurement.ItemsElementName = itemsElementNames.ToArray();
            }//in


            return measurements;
        }//RemoveSmokeNumbers


        private void AssignFireplaceIds(List<FireplaceType> fireplaces)
        {
            int fireplaceNumber = 0;
            List<string>  processedLocations = new List<string>();


            // Assign ids
            for(int i = 0; i < fireplaces.Count; ++i)
            {
                // Only fireplaces without a number get one; numbers already set are kept, so a mix
                // of given and counted numbers can occur in one customer.
                if(String.IsNullOrEmpty(fireplaces[i].FireplaceNumber))
                {
                    //Some instruments only save a number of locations equal to the
                    // overall number of fireplaces allowed (cf. also #170441,#171030)
                    if( GetInformation().Properties
                            .HasFlag(InstrumentPropertiesType.PROP_INST_NUMBER))//can only use this option if
                                                  //the instrument in question has this ability (sherlok does not!)
                    {
                        // Issue:   Assigning the same FireplaceNumber for the protocols 
                        //          of one location!
                        // Hotfix:  Check if Address.Name (which stores the location name)  
                        //          was already processed.
                        // Find:    If one location contains inconsistent locale indicator - 
                        //          like "Wien" etc. - this hotfix fails. Furthermore, if the
                        //          operator saves locations on the instrument, location names
                        //          are stored and compared - this still works then.
                        //          If there are 2+ inconsistent locale indicators you may get a dup!
                        //Note: For fireplaceNumber (Tag 33) the value count is 1..4, not the  
                        // counter that we assign here!
                        {
                            // Fireplaces sharing an Address.Name get the same number: the counter
                            // advances only on a name not seen before. Example: names A, A, B give
                            // 0001, 0001, 0002.
                            if(!processedLocations.Contains(fireplaces[i].Address.Name))
                            {
                                // The number is formatted with four digits in the invariant
                                // culture, e.g. the third new name gives "0003".
                                fireplaces[i].FireplaceNumber =
                                    (++fireplaceNumber).ToString("0000",
                                        CultureInfo.InvariantCulture);


                                processedLocations.Add(fireplaces[i].Address.Name);
                            }
                            else
                            {
                                fireplaces[i].FireplaceNumber =
                                    fireplaceNumber.ToString("0000",
                                        CultureInfo.InvariantCulture);
                            }//else


                            App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                                Localize.GetText(App.GetResourceManager(), "Logger.R.AssignFireplaceNumber"),
                                fireplaces[i].Address.Name, fireplaces[i].FireplaceNumber));
                        }//block
                    }
                    else
                    {
                        // Without PROP_INST_NUMBER every unnumbered fireplace gets "0", so
                        // fireplaces are not told apart by number.
                        fireplaces[i].FireplaceNumber = "0";
                    }//else
                }//if
            }//for
        }//AssignFireplaceIds


        private void DumpProtocols(List<ProtocolInfo>  availableProtocols)
        {
            // dump protocols
            int  DisplayCount = 0;
            
            StringWriter writer = new StringWriter(CultureInfo.CurrentCulture);
            
            writer.WriteLine(String.Format(CultureInfo.CurrentCulture,
                Localize.GetText(App.GetResourceManager(), "Logger.R.ProtocolsAvailableOnDevice"),
                availableProtocols.Count));
            
            foreach(ProtocolInfo info in availableProtocols)
            {
                writer.WriteLine(
                    String.Format( CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Logger.R.ProtocolOnDevice"),
                        ++DisplayCount,
                        info.Protocol.Type, 
                        info.Protocol.EndTime,
                        info.Protocol.Location.strFolder, 
                        info.Protocol.Location.strLocation ));

                // The full protocol XML goes to the debug log, which can make the log large.
                writer.WriteLine(info.ProtocolXml);
                writer.WriteLine();
            }//foreach

            App.Logger.Debug(writer);
        }//DumpProtocols



        public FireplaceType ReadOnlineValues()
        {
            if(disposed)
                throw new ObjectDisposedException(GetType().Name);
                

            // The adapter is passed null, so it does not get device data from this call.
            return OnlineValuesAdapter.Adapt(null);
        }//ReadOnlineValues

        /// <summary>
        /// Checks the error state of the instrument and returns it. If the instrument is
        /// ok no error state is returned. The error state can be checked in the field 
        /// <code>information.TransmissionState</code>. If this field is TransmissionState.STATE_ERROR 
        /// additional information canbe red from <code>information.ErrorText</code>.
        /// </summary>
        /// <param name="information">The previously retrieved instrument information.
        /// Amended with the error state and the text for it, if existing</param>
        public virtual InstrumentInfoType UpdateErrorState(InstrumentInfoType information)
        {
            if(disposed)
                throw new ObjectDisposedException(GetType().Name);

            // Get error state from instrument
            ErrorState[]  deviceErrors = Device.GetErrorState();
            
            // If instrument is ok - no error -, return it to signal proper function)
            if(null == deviceErrors || deviceErrors.Length == 0)
            {
                information.TransmissionState = TransmissionStateType.STATE_OK;
                return information;
            }



            List<String>  errorMessages = new List<String>();
            
            for(int i = 0; i < deviceErrors.Length; ++i)
            {
                // Errors 800 and 4524 are not reported; if these are the only errors, the state is
                // STATE_OK.
                switch(deviceErrors[i].Number)
                {
                case 800:
                case 4524:
                    continue;

                default:
                    errorMessages.Add(deviceErrors[i].Number + ":" + 
                        deviceErrors[i].Text);
                        break;
                }//switch
            }//for


            if(0 < errorMessages.Count)
            {
                information.TransmissionState = TransmissionStateType.STATE_ERROR;
                information.ErrorText = String.Join( ", ", errorMessages.ToArray() );
            }
            else
            {
                information.TransmissionState = TransmissionStateType.STATE_OK;
            }
            
            return information;
        }//UpdateErrorState


        /// <summary>
        /// Compares locations by folder and location.
        /// </summary>
        /// <seealso cref="http://stackoverflow.com/questions/98033/wrap-a-delegate-in-an-iequalitycomparer"/>
        class LocationEqualityComparer : IEqualityComparer<LocationDescr>
        {
            public bool Equals(LocationDescr x, LocationDescr y)
            {
                // Folder and location are compared with ordinal string equality, matching the
                // grouping keys above.
                return x.strFolder == y.strFolder && x.strLocation == y.strLocation;
            }

            public int GetHashCode(LocationDescr obj)
            {
                unchecked
                {
                    int hash = 17;
                    // The running hash is added to itself at each step; unchecked lets the sum
                    // wrap on overflow instead of throwing.
                    hash += 23 * (obj.strFolder == null ? 0 : obj.strFolder.GetHashCode()) + hash;
                    hash += 23 * (obj.strLocation == null ? 0 : obj.strLocation.GetHashCode()) + hash;
                    return hash;
                }
            }
        }

        protected abstract ICustomerToLocationAdapter CustomerToLocationAdapter { get; }
        protected abstract ILocationToCustomerAdapter LocationToCustomerAdapter { get; }
        protected abstract IMeasurementsAdapter MeasurementsAdapter { get; }
        protected abstract IOnlineValuesAdapter OnlineValuesAdapter { get; }
    }//Instrument
}//namespace VelleRex.Model
