/*
 * Tests parts of the library that need no service: how responses report a failure, which readers
 * append and which replace, the keys the request envelopes serialize under, the JSON check and
 * date conversions, and calls made to a port that nothing listens on. FreePort is shared with the
 * service tests, which use it to place each service instance on its own port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ALVIVEL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ALVIVEL.Tests
{
    public class OfflineTests
    {
        /// <summary>
        /// Binding port 0 lets the operating system choose an unused port. The listener is then
        /// stopped so the caller can bind the port itself.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The expectations here are that failure() is true once Failed has any entry and that
        /// failureMsg gives the first entry's Message. A reply with an empty or absent Failed list
        /// counts as no failure.
        /// </summary>
        [Fact]
        public void FailureIsOneFailedEntryAndItsMessage()
        {
            var one = JsonConvert.DeserializeObject<ResponseVatCode>(
                "{\"Succeeded\": [], \"Failed\": [{\"Item\": {\"Code\": \"\"}, \"Message\": \"Code is required\"}]}");
            Assert.True(one.failure());
            Assert.Equal("Code is required", one.failureMsg());

            Assert.False(JsonConvert.DeserializeObject<ResponseVatCode>("{\"Failed\": []}").failure());
            Assert.False(JsonConvert.DeserializeObject<ResponseCurrency>("{\"Succeeded\": []}").failure());

            var supplier = JsonConvert.DeserializeObject<ResponseSupplier>(
                "{\"Failed\": [{\"Message\": \"first\"}]}");
            Assert.True(supplier.failure());
            Assert.Equal("first", supplier.failureMsg());
        }

        [Fact]
        public void ApprovedInvoicesAppendWhileOrganizationsAndClientsReplace()
        {
            var approved = new ResponseApprovedInvoices();
            // Two SetJson calls of one invoice each leave two invoices, "1" then "2", so this
            // reader appends. The organization and client readers below keep only their last
            // call's list.
            approved.SetJson("[{\"InvoiceNumber\": \"1\"}]");
            approved.SetJson("[{\"InvoiceNumber\": \"2\", \"Supplier\": {\"Code\": \"S1\"}}]");
            Assert.Equal(new[] { "1", "2" }, approved.GetInvoices().ConvertAll(i => i.InvoiceNumber));
            Assert.Equal("S1", approved.GetInvoicesArray()[1].Supplier.code);

            var organizations = new ResponseOrganization();
            organizations.SetOrganizationsJSON("[{\"Name\": \"A\"}, {\"Name\": \"B\"}]");
            organizations.SetOrganizationsJSON("[{\"Name\": \"C\"}]");
            Assert.Equal("C", Assert.Single(organizations.GetOrganizations()).Name);
            organizations.SetClientsJSON("[{\"Name\": \"X\"}, {\"Name\": \"Y\"}]");
            organizations.SetClientsJSON("[{\"Name\": \"Z\", \"ApiKey\": \"k\"}]");
            Assert.Equal("k", Assert.Single(organizations.GetClientsArray()).ApiKey);
        }

        [Fact]
        public void RequestEnvelopesSendTheirKeys()
        {
            var dimension = new Dimension { Code = "D" };
            dimension.AddRelation(new Relation { Code = "R" });
            var dimensions = new RequestDimension();
            dimensions.AddDimension(dimension);
            // The expected key spellings are irregular ("ProjectCategorys", "ChargeCode",
            // "DimensionsValue") and mix cases. ContainsKey compares names exactly, so each must
            // match as written, even for an envelope with no records.
            var envelopes = new (object, string)[]
            {
                (new RequestVatCode(), "vatcodes"),
                (new RequestSupplier(), "suppliers"),
                (new RequestProjectCategory(), "ProjectCategorys"),
                (new RequestChargeCodes(), "ChargeCode"),
                (new RequestDimensionValue(), "DimensionsValue"),
                (new RequestAccountingCode(), "accountingCodes"),
                (new RequestSupplierVatCode(), "SupplierVatCode"),
                (new RequestTransactionType(), "transactionTypes"),
                (new RequestPurchaseOrder(), "purchaseOrders"),
            };
            foreach (var (envelope, key) in envelopes)
                Assert.True(JObject.Parse(JsonConvert.SerializeObject(envelope)).ContainsKey(key), key);

            var sent = JObject.Parse(JsonConvert.SerializeObject(dimensions));
            Assert.Equal("R", (string)sent["dimensions"][0]["Relation"][0]["Code"]);
        }

        [Fact]
        public void JsonCheckAndDateConversions()
        {
            var api = new API();
            Assert.True(api.isJsonValid("  {\"a\": 1}"));
            Assert.False(api.isJsonValid("[1, 2]"));

            var utc = new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Utc);
            // A UTC DateTime is expected to keep the same instant with a zero offset.
            Assert.Equal(TimeSpan.Zero, api.getDateTimeOffset(utc).Offset);
            Assert.Equal(utc, api.getDateTimeOffset(utc).UtcDateTime);

            // 10:00 at +02:00 is expected to become 08:00 UTC. DateTime equality compares ticks
            // and ignores Kind, so the Kind is asserted on its own.
            var converted = api.getDateTime(new DateTimeOffset(2026, 3, 1, 10, 0, 0, TimeSpan.FromHours(2)));
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), converted);
            Assert.Equal(DateTimeKind.Utc, converted.Kind);
        }

        [Fact]
        public void CallsWithoutAServerReturnErrorText()
        {
            // Nothing listens on a freshly freed port, so each connection is refused. Each of the
            // four call methods is expected to return text starting "Error: " rather than throw.
            var url = "http://127.0.0.1:" + FreePort() + "/api/vatcodes";

            var api = new API();
            Assert.StartsWith("Error: ", api.Call(url, "POST", "{}", "t"));
            Assert.StartsWith("Error: ", api.CallFile(url, "GET", null, "t"));
            Assert.StartsWith("Error: ", api.CallToken(url, "{}"));
            Assert.StartsWith("Error: ", api.CallTokenForm(url, "client_id=a"));
        }
    }
}
