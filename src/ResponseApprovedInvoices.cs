using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    /// <summary>
    /// Collects approved invoices parsed from the service's JSON array.
    /// </summary>
    public class ResponseApprovedInvoices
    {
        List<ApprovedInvoice> approvedInvoices = new List<ApprovedInvoice>();

        public void AddApprovedInvoice(ApprovedInvoice approvedInvoice)
        {
            approvedInvoices.Add(approvedInvoice);
        }

        public List<ApprovedInvoice> GetInvoices()
        {
            return approvedInvoices;
        }

        public ApprovedInvoice[] GetInvoicesArray()
        {
            return approvedInvoices.ToArray();
        }

        /// <summary>
        /// Appends to the invoices already held, so calling this twice keeps both batches. A JSON
        /// null makes invoices null and the loop throws; malformed JSON throws from JsonConvert.
        /// </summary>
        public void SetJson(String json)
        {

            List<ApprovedInvoice> invoices = JsonConvert.DeserializeObject<List<ApprovedInvoice>>(json);
            int i;
            for (i = 0; i < invoices.Count; i++)
            {
                AddApprovedInvoice(invoices[i]);
            }
        }
    }

    /// <summary>
    /// Header of one approved invoice; the Guids default to Guid.Empty when missing from the JSON.
    /// </summary>
    public class ApprovedInvoice
    {
        public Guid InvoiceId { get; set; }
        public Guid OrganizationId { get; set; }
        public Guid ClientId { get; set; }
        public String InvoiceNumber { get; set; }
        public String DocumentType { get; set; }

        public Supplier Supplier { get; set; }

        public String InvoiceType { get; set; }

        public string InvoiceStatus { get; set; }

        public String ApprovalStatus { get; set; }
    }
}
