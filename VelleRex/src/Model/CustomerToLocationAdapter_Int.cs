/*
 * Turns one customer record into instrument location entries, one LocationInfo per fireplace, in
 * input order. Adapt first checks the customer id. It then lets a derived class fill the
 * model-specific LocationDescr fields through SetLocationModelSpecifics and checks the resulting
 * location string. Last, it copies the address and fuel data. Entries that fail a check are still
 * returned with a status and localized detail text, so callers see the outcome for each fireplace.
 * ToLength and CutToLength are helpers for derived classes that need fixed-width text.
 */
using System;
using System.Collections.Generic;
using Obbera.Instrument;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// This class adapts customer information to instrument locations
    /// </summary>
    public abstract class CustomerToLocationAdapter_Int : ICustomerToLocationAdapter, IAdapter<CustomerType, List<LocationInfo>>
    {
        private Obbera.Instrument.Device device;
        
        public CustomerToLocationAdapter_Int(Obbera.Instrument.Device device)
        {
            this.device = device;
        }

        #region IAdapter<CustomerType,List<LocationInfo>> Members

        /// <summary>
        /// Adapt customer information to an instrument's location
        /// </summary>
        /// <param name="customer">Customer configuration.</param>
        /// <returns>a list of adapted locations.</returns>
        public List<LocationInfo> Adapt(CustomerType customer)
        {

            // Gathers each fireplace's entry, valid or not; an empty Fireplace collection gives an
            // empty list, and a null one makes the foreach throw.
            List<LocationInfo> locations = new List<LocationInfo>();
            App.Logger.Info( String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                                           Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.S.ProcessingCustomer"), 
                                           customer.CustomerId));
            foreach (FireplaceType ft in customer.Fireplace)
            {
                App.Logger.Info(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                              Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.S.ProcessingFireplace"),
                                              ft.FireplaceNumber));
                LocationInfo locInfo = new LocationInfo(new Obbera.Instrument.LocationDescr());

                // Checked per fireplace, so a blank id yields one InvalidCustomer entry for each
                // fireplace, and SetLocationModelSpecifics is never called for them.
                if (string.IsNullOrWhiteSpace(customer.CustomerId))
                {
                    locInfo.Status = LocationValidityStatus.InvalidCustomer;
                    locInfo.Details = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                    Obbera.Base.Localize.GetText(App.GetResourceManager(), "Location.EmptyCustomerId"), 
                                                    ft.FireplaceNumber);
                    locations.Add(locInfo);
                    continue;
                }

                // The derived class must set strLocation here; if it stays blank, the check below
                // marks the entry InvalidLocation and address and fuel are skipped.
                SetLocationModelSpecifics(locInfo.Location, customer, ft);

                if (string.IsNullOrWhiteSpace(locInfo.Location.strLocation))
                {
                    locInfo.Status = LocationValidityStatus.InvalidLocation;
                    locInfo.Details = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                    Obbera.Base.Localize.GetText(App.GetResourceManager(), "Location.EmptyLocationId"),
                                                    customer.CustomerId);
                    locations.Add(locInfo);
                    continue;
                }

                // Each entry that passes both checks gets CanID 1.
                locInfo.Location.CanID = 1;

                AddressType address = customer.Address;
                // With no address, name, city, road and ZIP keep the LocationDescr defaults.
                if (address != null)
                {
                    locInfo.Location.strName = address.Name;
                    locInfo.Location.strCity = address.City;
                    locInfo.Location.strRoad = address.Street;
                    locInfo.Location.strZIP = address.Postcode;
                }

                if (ft.Fuel != null)
                {
                    locInfo.Location.Fuel = ft.Fuel.FuelId;
                    // Invariant-culture parse of the id text, e.g. "12" gives 12; non-numeric text
                    // or values outside 0–65535 throw and end Adapt without returning any list.
                    locInfo.Location.usFuelId = ushort.Parse(ft.Fuel.FuelId, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    locInfo.Location.Fuel = String.Empty;
                    // No fuel gives empty fuel text and numeric id 99.
                    locInfo.Location.usFuelId = 99;
                }

                locations.Add(locInfo);
            }
            return locations;
        }

        #endregion

        // pads (right) or cuts input (maintain start of string)
        protected string ToLength(string input, int desiredLength, bool padRight)
        {
            // Cuts first, then pads, so the result has exactly desiredLength characters:
            // "ABCDEFG",5 gives "ABCDE"; "AB",5 gives "AB   " when padRight, else "   AB".
            if (padRight)
                return CutToLength(input, desiredLength).PadRight(desiredLength, ' ');
            else
                return CutToLength(input, desiredLength).PadLeft(desiredLength, ' ');
        }

        // cuts input (maintain start of string)
        protected string CutToLength(string input, int desiredLength)
        {
            // Math.Min keeps Substring in range for shorter input; a null input or a negative
            // length throws.
            return input.Substring(0, Math.Min(input.Length, desiredLength));
        }

        protected abstract string ExtractCustomerId(string originalCustomerId);
        
        /// <summary>
        /// Called once per fireplace, only for customers with a non-blank id, before the
        /// location-string check.
        /// </summary>
        protected abstract void SetLocationModelSpecifics(LocationDescr locDescr, CustomerType customer, FireplaceType fireplace);
    }
}
