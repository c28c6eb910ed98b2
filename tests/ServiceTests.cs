using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ALVIVEL;
using EInvoiceService;
using Newtonsoft.Json;
using Xunit;

namespace ALVIVEL.Tests
{
    /// <summary>
    /// Each job called as a caller does, against the stand-in service with its shipped data,
    /// started anew for every test on a free loopback port.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// The invoice Id of approved invoice number 10045 in the shipped data, as
        /// InvoiceIsReadInFull confirms.
        /// </summary>
        const string Approved10045 = "0db727e5-0867-4eac-bd62-7884f9f99bd9";
        static readonly string Data = Path.Combine(AppContext.BaseDirectory, "data");

        readonly API api = new API();
        /// <summary>
        /// Each test instance takes its own free port. Because of the trailing slash, paths are
        /// appended without a leading slash ("token", "api/...").
        /// </summary>
        readonly string url = "http://127.0.0.1:" + OfflineTests.FreePort() + "/";
        readonly Service service;
        /// <summary>
        /// Stays null until Token first runs, then holds that token for the rest of the test.
        /// </summary>
        string accessToken;

        /// <summary>
        /// The Service constructor reads service.json from disk. A status posted by one test
        /// therefore never reaches another.
        /// </summary>
        public ServiceTests()
        {
            service = new Service(url, Data);
            service.Start();
        }

        public void Dispose()
        {
            service.Stop();
        }

        string Token()
        {
            if (accessToken != null)
                return accessToken;
            var request = new RequestToken { client_id = "NB01", client_secret = "nb-secret-1", grant_type = "client_credentials" };
            return accessToken = JsonConvert.DeserializeObject<ResponseToken>(api.CallToken(url + "token", JsonConvert.SerializeObject(request))).access_token;
        }

        string Send(string method, string path, object body)
        {
            // A null body stays null, so GET and DELETE calls carry no content.
            return api.Call(url + path, method, body == null ? null : JsonConvert.SerializeObject(body), Token());
        }

        [Fact]
        public void TokenFromJson()
        {
            var request = new RequestToken { client_id = "a83765ae-10a1-4cc9-a35b-8e27cfc0671f", client_secret = "nb-secret-1", scope = "api" };
            var token = JsonConvert.DeserializeObject<ResponseToken>(api.CallToken(url + "token", JsonConvert.SerializeObject(request)));
            Assert.Equal(64, token.access_token.Length);
            Assert.Equal("Bearer", token.token_type);
            Assert.Equal("3600", token.expires_in);
            Assert.Equal("api", token.scope);

            request.client_secret = "nd-secret-2";
            // A valid id with the other client's secret gets a 400 with an "error" body. CallToken
            // is expected to return only the status name, unlike Call, whose rendering at 706 adds
            // the error text.
            Assert.Equal("BadRequest", api.CallToken(url + "token", JsonConvert.SerializeObject(request)));
        }

        [Fact]
        public void TokenFromForm()
        {
            var token = JsonConvert.DeserializeObject<ResponseToken>(api.CallTokenForm(url + "token", "client_id=ND02&client_secret=nd-secret-2&scope=api"));
            Assert.Equal("api", token.scope);
            // A token issued to the second client works for its own calls; its approved list comes
            // back as a JSON array.
            Assert.StartsWith("[", api.Call(url + "api/invoices/approved", "GET", null, token.access_token));

            // The id and the secret must belong to the same client record, so this client's id
            // with the other client's secret is refused.
            Assert.Equal("BadRequest", api.CallTokenForm(url + "token", "client_id=ND02&client_secret=nb-secret-1"));
        }

        [Fact]
        public void VatCodeWithoutCodeFails()
        {
            var vatCodes = new RequestVatCode();
            var high = new VatCode { Code = "25" };
            high.AddVatRate(new TRate { ValidFrom = "2026-01-01", RatePercentage = "25" });
            vatCodes.AddVatCode(high);
            // The first code is stored. The second has no Code, so its entry lands in Failed and
            // failure() is true for the whole reply.
            vatCodes.AddVatCode(new VatCode { Status = "Active" });

            var reply = JsonConvert.DeserializeObject<ResponseVatCode>(Send("POST", "api/vatcodes", vatCodes));
            Assert.True(reply.failure());
            Assert.Equal("Code is required", reply.failureMsg());
        }

        [Fact]
        public void EachEnvelopeIsReadByItsResponse()
        {
            var envelopes = new (string, object, Type)[]
            {
                ("accountingcodes", new RequestAccountingCode { accountingCodes = { new AccountingCode { code = "4000" } } }, typeof(ResponseAccountingCode)),
                ("accrualkeys", new RequestAccrualKey { AccrualKeys = { new AccrualKey { Code = "A1" } } }, typeof(ResponseAccrualKey)),
                ("chargecodes", new RequestChargeCodes { ChargeCode = { new ChargeCode { CategoryCode = "C1", Description = "Freight" } } }, typeof(ResponseChargeCodes)),
                ("currencies", new RequestCurrency { currencies = { new Currency { currencyCode = "EUR", validFrom = "2026-01-01" } } }, typeof(ResponseCurrency)),
                ("customers", new RequestCustomer { customers = { new Customer { Code = "K1" } } }, typeof(ResponseCustomer)),
                ("dimensions", new RequestDimension { dimensions = { new Dimension { Code = "D1" } } }, typeof(ResponseDimension)),
                ("dimensionvalues", new RequestDimensionValue { DimensionsValue = { new DimensionValue { DimensionCode = "D1", Code = "V1", Aliases = { "one" } } } }, typeof(ResponseDimensionValue)),
                ("fixedassets", new RequestFixedAsset { FixedAssets = { new FixedAsset { Code = "F1" } } }, typeof(ResponseFixedAsset)),
                ("itemsalestaxgroups", new RequestItemSalesTaxGroup { ItemSalesTaxGroup = { new ItemSalesTaxGroup { Code = "I1", VatCodes = { "25" } } } }, typeof(ResponseItemSalesTaxGroup)),
                ("paymentterms", new RequestPaymentTerm { PaymentTerm = { new PaymentTerm { Code = "30D" } } }, typeof(ResponsePaymentTerm)),
                ("projects", new RequestProject { Projects = { new Project { Code = "P12" } } }, typeof(ResponseProject)),
                ("projectcategories", new RequestProjectCategory { ProjectCategorys = { new ProjectCategory { Code = "PC1" } } }, typeof(ResponseProjectCategory)),
                ("purchaseorders", new RequestPurchaseOrder { purchaseOrders = { new PurchaseOrder { purchaseOrderNumber = "PO-1" } } }, typeof(ResponsePurchaseOrder)),
                ("relations", new RequestRelation { Relations = { new Relation { Type = "Supplier", Code = "S100" } } }, typeof(ResponseGeneral)),
                ("salestaxgroups", new RequestSalesTaxGroup { SalesTaxGroup = { new SalesTaxGroup { Code = "G1", VatCodes = { new VatCodes { VatCode = "25" } } } } }, typeof(ResponseSalesTaxGroup)),
                ("suppliers", new RequestSupplier { suppliers = { new Supplier { code = "S1", address = new Address { city = "Bergen" }, bankAccounts = { new BankAccount() } } } }, typeof(ResponseSupplier)),
                ("suppliervatcodes", new RequestSupplierVatCode { SupplierVatCode = { new SupplierVatCode { Code = "25" } } }, typeof(ResponseSupplierVatCode)),
                ("transactiontypes", new RequestTransactionType { transactionTypes = { new TransactionType { code = "T1" } } }, typeof(ResponseTransactionType)),
            };
            foreach (var (kind, envelope, responseType) in envelopes)
            {
                string reply = Send("POST", "api/" + kind, envelope);
                // The response type differs per row, so failure() is reached through dynamic
                // binding.
                dynamic response = JsonConvert.DeserializeObject(reply, responseType);
                Assert.False((bool)response.failure(), kind);
                // Each envelope holds one record of a kind not yet stored, so exactly one
                // Succeeded entry is expected, marked "Created" rather than "Updated".
                // ResponseBaseExtended is used here to read Succeeded from every kind's reply.
                Assert.Equal("Created", Assert.Single(JsonConvert.DeserializeObject<ResponseBaseExtended>(reply).Succeeded).Message);
            }
        }

        [Fact]
        public void DimensionIsReadBackAndDeleted()
        {
            var dimension = new Dimension { Code = "D1", Status = "Active", AnalyzeLines = true };
            dimension.AddDescription(new DescriptionLanguage { LanguageCode = "en", Description = "Department" });
            var dimensions = new RequestDimension();
            dimensions.AddDimension(dimension);
            Send("POST", "api/dimensions", dimensions);

            var read = JsonConvert.DeserializeObject<ResponseDimension>(Send("GET", "api/dimensions/D1", null));
            Assert.True(read.AnalyzeLines);
            Assert.Equal("Department", read.Description[0].Description);

            var deleted = JsonConvert.DeserializeObject<ResponseDelete>(Send("DELETE", "api/dimensions/D1", null));
            Assert.Equal("D1", deleted.code);
            // The first DELETE removed D1, so the second gets a 404 with the message "dimensions
            // D1 not found". Call is expected to prefix that message with the status name.
            Assert.Equal("NotFound: dimensions D1 not found", Send("DELETE", "api/dimensions/D1", null));
        }

        [Fact]
        public void ApprovedInvoicesAreTheClientsOwn()
        {
            var approved = new ResponseApprovedInvoices();
            approved.SetJson(Send("GET", "api/invoices/approved", null));
            // Only this client's invoices that are approved and have no voucher number are listed,
            // in data order and reduced to summary fields.
            Assert.Equal(new[] { "10045", "10046" }, approved.GetInvoices().Select(i => i.InvoiceNumber));
            Assert.Equal("Fjellstein Materialer AS", approved.GetInvoicesArray()[0].Supplier.name);
        }

        [Fact]
        public void InvoiceIsReadInFull()
        {
            // The full invoice carries its lines, accounting lines, purchase-order lines and
            // attachments.
            var invoice = JsonConvert.DeserializeObject<ResponseInvoice>(Send("GET", "api/invoices/" + Approved10045, null));
            Assert.Equal("10045", invoice.InvoiceNumber);
            Assert.Equal(2, invoice.getInvoiceLineArray().Length);
            Assert.Equal("PO-7781", invoice.getListInvoiceLine()[0].PurchaseOrderDetails.PurchaseOrderNumber);
            Assert.Equal("P12", invoice.getInvoiceAccountingLineArray()[0].getAccountingLineParameterArray()[1].Code);
            Assert.Equal("4000", invoice.getPurchaseOrderInvoiceLinesArray()[0].getInvoiceLineAccountingParameterValuesArray()[0].ParameterValueCode);
            Assert.Equal("invoice-10045.pdf", invoice.getAttachmentArray()[0].FileName);
        }

        [Fact]
        public void PostedInvoiceLeavesTheApprovedList()
        {
            // The status PUT stores Status and VoucherNumber on the invoice. Once it has a voucher
            // number, the invoice drops out of the approved list, leaving only 10046.
            var reply = Send("PUT", "api/invoices/" + Approved10045 + "/status", new RequestInvoiceStatus { Status = "Posted", VoucherNumber = "V-1" });
            Assert.False(JsonConvert.DeserializeObject<ResponseGeneral>(reply).failure());
            var approved = new ResponseApprovedInvoices();
            approved.SetJson(Send("GET", "api/invoices/approved", null));
            Assert.Equal("10046", Assert.Single(approved.GetInvoices()).InvoiceNumber);
            Assert.Equal("V-1", JsonConvert.DeserializeObject<ResponseInvoice>(Send("GET", "api/invoices/" + Approved10045, null)).VoucherNumber);

            Assert.Equal("BadRequest: Status is required", Send("PUT", "api/invoices/" + Approved10045 + "/status", new RequestInvoiceStatus()));
        }

        [Fact]
        public void AttachmentIsDownloadedAsBase64()
        {
            string file = api.CallFile(url + "api/attachments/67881af3-f33a-4c95-be69-e995481b61a6", "GET", null, Token());
            // The downloaded text must decode from base64 to exactly the bytes of the file in the
            // data folder.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "attachments", "invoice-10045.pdf")), Convert.FromBase64String(file));
            // An unknown attachment Id gets a 404, and CallFile is expected to return only
            // "NotFound", without the message.
            Assert.Equal("NotFound", api.CallFile(url + "api/attachments/" + Guid.NewGuid(), "GET", null, Token()));
        }

        [Fact]
        public void OrganizationsAndClientsAreRead()
        {
            var organizations = new ResponseOrganization();
            organizations.SetOrganizationsJSON(Send("GET", "api/organizations", null));
            organizations.SetClientsJSON(Send("GET", "api/clients", null));
            Assert.Equal("Nordlys Holding AS", Assert.Single(organizations.GetOrganizations()).Name);
            // Only clients of the token client's organization are listed, in data order.
            Assert.Equal(new[] { "NB01", "ND02" }, organizations.GetClientsArray().Select(c => c.ExternalCode));
        }

        [Fact]
        public void CallWithoutAnIssuedTokenIsUnauthorized()
        {
            Assert.Equal("Unauthorized", api.Call(url + "api/organizations", "GET", null, ""));
            Assert.Equal("Unauthorized", api.Call(url + "api/organizations", "GET", null, "made-up"));
        }

        [Fact]
        public void CallReadsTheStandInsErrorShapes()
        {
            var badToken = JsonConvert.SerializeObject(new RequestToken { client_id = "NB01" });
            Assert.Equal("BadRequest: invalid_client", api.Call(url + "token", "POST", badToken, ""));
            // An object with no list property fails the one-list rule. The reason arrives under
            // errors.body, and Call is expected to pick it out.
            Assert.Equal("BadRequest: The body must be an object with one list of records", Send("POST", "api/vatcodes", new { a = 1 }));
        }

        [Theory]
        [InlineData("{\"errors\": [{\"message\": \"first\"}, {\"message\": \"second\"}]}", "Conflict: first")]
        [InlineData("{\"errors\": [{\"code\": 7}], \"ValidationMessages\": [\"checked\"]}", "Conflict: checked")]
        [InlineData("{\"errors\": {\"a\": [], \"b\": [\"from b\"]}}", "Conflict: from b")]
        [InlineData("{\"detail\": \"x\"}", "Conflict: {\"detail\": \"x\"}")]
        public void CallReadsOtherErrorShapes(string body, string expected)
        {
            Assert.Equal(expected, Respond(409, body));
        }

        [Fact]
        public void CallReportsANonJsonErrorBodyByTheParser()
        {
            // For a body that isn't JSON, the text after the status name is expected to be
            // something other than the body itself, so the HTML never appears in the result.
            string reply = Respond(502, "<html>Bad gateway</html>");
            Assert.StartsWith("BadGateway: ", reply);
            Assert.DoesNotContain("<html>", reply);
        }

        /// <summary>
        /// Serves exactly one request with the given status and body, while Call runs on the test
        /// thread. Waiting on serve before closing makes sure the response was written first and
        /// rethrows any error raised while serving.
        /// </summary>
        static string Respond(int status, string body)
        {
            string address = "http://127.0.0.1:" + OfflineTests.FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            var serve = Task.Run(() =>
            {
                var context = listener.GetContext();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            try
            {
                return new API().Call(address, "GET", null, "t");
            }
            finally
            {
                serve.Wait();
                listener.Close();
            }
        }
    }
}
