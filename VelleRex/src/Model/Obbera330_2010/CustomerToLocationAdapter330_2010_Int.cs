/*
 * Location adapters that fill model-specific fields of a LocationDescr from an XML customer and
 * fireplace. The 330_2010 variant copies the customer id and fireplace number, cut to 20
 * characters, into the folder and location fields. The two 300_2018 variants apply that first,
 * then copy the install place and, when an address exists, e-mail, country, phone, name and a
 * customer-or-company name. All the methods override hooks declared in
 * CustomerToLocationAdapter_Int.
 */
using System;
using Obbera.Instrument;
using VelleRex.Xml.International;

namespace VelleRex.Model.Obbera330_2010
{
    public class CustomerToLocationAdapter330_2010_Int : CustomerToLocationAdapter_Int
    {
        public CustomerToLocationAdapter330_2010_Int(Device device)
            : base(device)
        {
        }

        protected override void SetLocationModelSpecifics(LocationDescr locDescr, CustomerType customer, FireplaceType fireplace)
        {
            string customerId = customer.CustomerId;
            string fireplaceId = fireplace.FireplaceNumber;

            // CutToLength comes from the base class, and 20 is the limit for both the folder and
            // the location field.
            locDescr.strFolder = CutToLength(customerId, 20);
            locDescr.strLocation = CutToLength(fireplaceId, 20);
        }

        protected override string ExtractCustomerId(string originalCustomerId)
        {
            // The customer id is cut to the same 20-character limit used for the folder field.
            return CutToLength(originalCustomerId, 20);     
        }
    }

    public class CustomerToLocationAdapter300_2018 : CustomerToLocationAdapter330_2010_Int
    {
        public CustomerToLocationAdapter300_2018(Device device)
           : base(device)
        {
        }

        protected override void SetLocationModelSpecifics(LocationDescr locDescr, CustomerType customer, FireplaceType fireplace)
        {
            // The base call sets the 20-character folder and location values before the extra
            // fields are added.
            base.SetLocationModelSpecifics(locDescr, customer, fireplace);
            locDescr.strLocationName = fireplace.InstallPlace;
            
            if (customer.Address != null)
            {
                locDescr.strEmailAddress = customer.Address.Email;
                locDescr.strCountry = customer.Address.Country;
                locDescr.strPhoneNumber = customer.Address.Telephone;
                locDescr.strCustomerOrCompanyName = customer.Address.Company;
                locDescr.strName = customer.Address.Name;

                // A non-empty company wins; otherwise the person's name fills the field. Example:
                // Company "" and Name "A" gives "A", while Company "B" gives "B".
                if (String.IsNullOrEmpty(customer.Address.Company))
                {
                    locDescr.strCustomerOrCompanyName = customer.Address.Name;
                }
                else
                {
                    locDescr.strCustomerOrCompanyName = customer.Address.Company;
                }

            }
        }
    }

    public class CustomerToLocationAdapter300_2018_Int : CustomerToLocationAdapter330_2010_Int
    {
        public CustomerToLocationAdapter300_2018_Int(Device device)
           : base(device)
        {
        }

        protected override void SetLocationModelSpecifics(LocationDescr locDescr, CustomerType customer, FireplaceType fireplace)
        {
            base.SetLocationModelSpecifics(locDescr, customer, fireplace);

            locDescr.strLocationName = fireplace.InstallPlace;


            // Same mapping as CustomerToLocationAdapter300_2018. Without an address, only the
            // install place is added.
            if( customer.Address != null)
            {
                locDescr.strEmailAddress = customer.Address.Email;
                locDescr.strCountry = customer.Address.Country;
                locDescr.strPhoneNumber = customer.Address.Telephone;
                locDescr.strCustomerOrCompanyName = customer.Address.Company;
                locDescr.strName = customer.Address.Name;

                if (String.IsNullOrEmpty(customer.Address.Company))
                {
                    locDescr.strCustomerOrCompanyName = customer.Address.Name;
                }
                else
                {
                    locDescr.strCustomerOrCompanyName = customer.Address.Company;
                }

            }
        }
    }
}
