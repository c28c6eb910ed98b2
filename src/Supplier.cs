/*
 * Holds a supplier record with lowercase property names, three lists for bank accounts,
 * certifications and settings, and scalar defaults for accounting code, VAT, payment term and
 * status. The constructor creates the three lists, the Add methods append to them in call order,
 * and the Get...Array methods copy them with ToArray. ApprovedInvoice.Supplier uses this type.
 */
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class Supplier
    {
        public string code { get; set; }
        public string name { get; set; }

        public string organizationNumber { get; set; }

        public string organizationAuthorityCode { get; set; }

        public Address address { get; set; }

        public List<BankAccount> bankAccounts { get; set; }

        public List<Certification> certifications { get; set; }

        public string status { get; set; }

        public string defaultAccountingCode { get; set; }

        public string defaultSupplierVat { get; set; }

        public string defaultPaymentTerm { get; set; }

        public string abcCode { get; set; }

        public bool certificationRequired { get; set; }

        public List<Settings> settings { get; set; }

        /// <summary>
        /// Throws NullReferenceException if bankAccounts was set to null after construction;
        /// otherwise returns a copy that later list changes do not affect.
        /// </summary>
        public BankAccount[] GetBankAccountsArray()
        {
            return bankAccounts.ToArray();
        }
        public Certification[] GetCertificationsArray()
        {
            return certifications.ToArray();
        }
        public Settings[] GetSettingsArray()
        {
            return settings.ToArray();
        }
        public Supplier()
        {
            bankAccounts = new List<BankAccount>();
            certifications = new List<Certification>();
            settings = new List<Settings>();
        }

        public void AddBankAccount(BankAccount _bankAccount)
        {
            bankAccounts.Add(_bankAccount);
        }

        public void AddCertification(Certification _certification)
        {
            certifications.Add(_certification);
        }

        public void AddSettings(Settings _settings)
        {
            settings.Add(_settings);
        }
    }
}
