/*
 * Holds one flat record mixing currency and conversion fields, code-list fields, organization and
 * bank data, and VAT and cost rates; Failed.Item in ResponseBaseExtended.cs carries one back with
 * each failure message.
 */
using System;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class Item
    {
        public String CurrencyCode { get; set; }
        public String BaseCurrency { get; set; }
        public DateTimeOffset ValidFrom { get; set; }
        /// <summary>
        /// Text, not a number, so parse it before doing arithmetic.
        /// </summary>
        public String ConversionRate { get; set; }
        public String DimensionCode { get; set; }
        /// <summary>
        /// No constructor creates these lists, so each stays null unless it is set.
        /// </summary>
        public List<String> Aliases { get; set; }
        public List<Relation> Relations { get; set; }
        public String Status { get; set; }
        public String Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }
        public String Name { get; set; }
        public String OrganizationNumber { get; set; }
        public String OrganizationAuthorityCode { get; set; }
        public Address Address { get; set; }
        public List<BankAccount> BankAccounts { get; set; }
        public String DefaultAccountingCode { get; set; }
        public List<TRate> VatRates { get; set; }
        public List<TRate> CostRates { get; set; }
    }
}
