/*
 * Converts instrument fuel entries into the international XML fuel element and classifies fuel
 * ids. Adapt copies the id and name and returns null for ids of zero or below. The static
 * IsOilFuel returns true for ids 1, 2 and 3 only. The private GetFuel searches the device's fuel
 * list by name.
 */
using System;
using Obbera.Instrument.Obbera330General;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    public abstract class FuelAdapter_Int : IAdapter<InstrumentFuelType, Xml.International.FuelType>
    {
        /// <summary>
        /// Source of the fuel list that GetFuel searches.
        /// </summary>
        protected Obbera330General device;

        #region IAdapter<InstrumentFuelType,FuelType> Members

        /// <summary>
        /// Adapt a single instrument fuel to an international definition
        /// </summary>
        /// <param name="instrumentFuel">Instrument fuel.</param>
        /// <returns>XML element corresponding to the Fuel.</returns>
        public Xml.International.FuelType Adapt(InstrumentFuelType instrumentFuel)
        {
            // Callers get null rather than an element for non-positive ids and must handle it.
            if (0 >= instrumentFuel.Id)
            { // invalid ID
                return null;
            }
            Xml.International.FuelType fuelType = new Xml.International.FuelType();
            // The numeric id becomes text, e.g. 3 gives "3".
            fuelType.FuelId = instrumentFuel.Id.ToString();
            fuelType.Name = instrumentFuel.Name;

            return fuelType;
        }
        #endregion


        /// <summary>
        /// Ids 1 to 3 count as oil; zero, negatives and 4 upward do not.
        /// </summary>
        public static bool IsOilFuel(InstrumentFuelType fuel)
        {
            if (0 >= fuel.Id)
            { //invalid ID
                return false;
            }

            if (1 == fuel.Id) // light oil
            {
                return true;
            }
            if (2 == fuel.Id) // diesel
            {
                return true;
            }
            if (3 == fuel.Id) // heavy oil
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive name match where the first hit wins; a null list, no match or any
        /// exception while reading the list all return default(FuelData).
        /// </summary>
        private FuelData GetFuel(string fuelName)
        {
            try
            {
                FuelData[] fuels = device.FuelList;
                if (null != fuels)
                {
                    foreach (FuelData fuelData in fuels)
                    {
                        if (fuelData.Name == fuelName)
                        {
                            return fuelData;
                        }
                    }
                }
            }
            catch (Exception) { }

            return default(FuelData);
        }
    }
}
