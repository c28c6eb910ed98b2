/*
 * Runs one full pass against the e-invoice service from the command line, printing each step's
 * outcome. It gets a token, posts two VAT codes, lists the approved invoices, reads the first of
 * them in full, downloads its attachments and then marks it posted. The token's access_token is
 * passed to every later call. The first invoice's URL is kept so the status update goes to the
 * same invoice. An error reply at the token, approved-list or invoice step ends the run; the
 * VAT-code and attachment steps only print their error text and carry on.
 */
using System;
using System.Net;
using ALVIVEL;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// A caller's part, once: a token, VAT codes, the approved invoices, one in full with its
    /// attachment, and that invoice reported posted.
    /// Usage: dotnet run --project example -- &lt;base url&gt; &lt;client id&gt; &lt;client secret&gt;
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args[0].TrimEnd('/');
            var api = new API();

            var tokenRequest = new RequestToken { client_id = args[1], client_secret = args[2], grant_type = "client_credentials", scope = "api" };
            string reply = api.CallToken(url + "/token", JsonConvert.SerializeObject(tokenRequest));
            // A token reply that isJsonValid rejects is printed as it stands and the run stops,
            // because every later call needs its access_token.
            if (!api.isJsonValid(reply))
            {
                Console.WriteLine("Token: " + reply);
                return;
            }
            var token = JsonConvert.DeserializeObject<ResponseToken>(reply);
            Console.WriteLine("Token: " + token.token_type + ", expires in " + token.expires_in + " s");

            var vatCodes = new RequestVatCode();
            var high = new VatCode { Code = "25", Status = "Active" };
            high.AddDescription(new DescriptionLanguage { LanguageCode = "en", Description = "High rate" });
            high.AddVatRate(new TRate { ValidFrom = "2026-01-01", RatePercentage = "25" });
            vatCodes.AddVatCode(high);
            vatCodes.AddVatCode(new VatCode { Status = "Active" });
            reply = api.Call(url + "/api/vatcodes", "POST", JsonConvert.SerializeObject(vatCodes), token.access_token);
            if (api.isJsonValid(reply))
            {
                var vat = JsonConvert.DeserializeObject<ResponseVatCode>(reply);
                // failureMsg is only evaluated when failure() is true, so a fully successful post
                // prints just "failure False".
                Console.WriteLine("VAT codes: failure " + vat.failure() + (vat.failure() ? ", " + vat.failureMsg() : ""));
            }
            else
                Console.WriteLine("VAT codes: " + reply);

            reply = api.Call(url + "/api/invoices/approved", "GET", null, token.access_token);
            // The approved list is a JSON array, which isJsonValid rejects in the offline tests. A
            // leading "[" is what tells the list apart from an error text.
            if (!reply.TrimStart().StartsWith("["))
            {
                Console.WriteLine("Approved invoices: " + reply);
                return;
            }
            // A new instance is used because SetJson appends to what it already holds; here it
            // holds only this reply.
            var approved = new ResponseApprovedInvoices();
            approved.SetJson(reply);
            Console.WriteLine("Approved invoices: " + approved.GetInvoices().Count);
            if (approved.GetInvoices().Count == 0)
                return;

            // The first approved invoice's URL is reused for the status PUT, so the invoice that
            // is read is the one reported posted.
            string invoiceUrl = url + "/api/invoices/" + approved.GetInvoicesArray()[0].InvoiceId;
            reply = api.Call(invoiceUrl, "GET", null, token.access_token);
            if (!api.isJsonValid(reply))
            {
                Console.WriteLine("Invoice: " + reply);
                return;
            }
            var invoice = JsonConvert.DeserializeObject<ResponseInvoice>(reply);
            Console.WriteLine("Invoice " + invoice.InvoiceNumber + " from " + invoice.Supplier.Name);
            foreach (InvoiceLine line in invoice.getInvoiceLineArray())
                Console.WriteLine("  line " + line.LineNumber + ": " + line.Description + ", " + line.TotalAmount);
            foreach (Attachment attachment in invoice.getAttachmentArray())
            {
                string file = api.CallFile(url + "/api/attachments/" + attachment.Id, "GET", null, token.access_token);
                // CallFile gives an "Error: " text when the call fails, a bare status name such as
                // "NotFound" for an error status, and otherwise the file as base64. Enum.IsDefined
                // matches the string against the HttpStatusCode names.
                if (file.StartsWith("Error: ") || Enum.IsDefined(typeof(HttpStatusCode), file))
                    Console.WriteLine("  attachment " + attachment.FileName + ": " + file);
                else
                    Console.WriteLine("  attachment " + attachment.FileName + ": " + Convert.FromBase64String(file).Length + " bytes");
            }

            // The voucher number is derived from the invoice number: invoice 10045 is reported as
            // "V-10045".
            var status = new RequestInvoiceStatus { Status = "Posted", VoucherNumber = "V-" + invoice.InvoiceNumber };
            reply = api.Call(invoiceUrl + "/status", "PUT", JsonConvert.SerializeObject(status), token.access_token);
            if (api.isJsonValid(reply))
                Console.WriteLine("Posted as " + status.VoucherNumber + ": failure " + JsonConvert.DeserializeObject<ResponseGeneral>(reply).failure());
            else
                Console.WriteLine("Posted: " + reply);
        }
    }
}
