// Stand-in for the e-invoice service that ALVIVEL talks to, which can't be had here: it issues
// tokens to the clients in its data folder, stores master data in memory, and serves that data's
// invoices, organizations, clients and attachment files. It listens on a loopback address only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using ALVIVEL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EInvoiceService
{
    public class Service
    {
        class Reply
        {
            public int Status;
            public JToken Json;
            public byte[] File;
        }

        static readonly JsonSerializerSettings Verbatim = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        readonly HttpListener listener = new HttpListener();
        readonly string basePath;
        readonly string dataFolder;
        readonly JObject data;
        readonly Dictionary<string, JObject> tokens = new Dictionary<string, JObject>();
        readonly Dictionary<string, Dictionary<string, JObject>> records =
            new Dictionary<string, Dictionary<string, JObject>>(StringComparer.OrdinalIgnoreCase);

        public Service(string baseUrl, string dataFolder)
        {
            if (!baseUrl.EndsWith("/"))
                baseUrl += "/";
            var uri = new Uri(baseUrl);
            if (!uri.IsLoopback)
                throw new ArgumentException("The stand-in listens on a loopback address only: " + baseUrl);
            listener.Prefixes.Add(baseUrl);
            basePath = uri.AbsolutePath;
            this.dataFolder = dataFolder;
            data = (JObject)Parse(File.ReadAllText(Path.Combine(dataFolder, "service.json")));
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            });
        }

        public void Stop()
        {
            listener.Close();
        }

        static JToken Parse(string text)
        {
            return JsonConvert.DeserializeObject<JToken>(text, Verbatim);
        }

        static Reply Json(int status, JToken json)
        {
            return new Reply { Status = status, Json = json };
        }

        static Reply Message(int status, string message)
        {
            return Json(status, new JObject { ["message"] = message });
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = request.Url.AbsolutePath;
            string[] route = path.Substring(Math.Min(basePath.Length, path.Length)).Trim('/').Split('/')
                .Select(Uri.UnescapeDataString).ToArray();
            Reply reply;
            try
            {
                reply = Route(request.HttpMethod, route, body, request.ContentType ?? "", request.Headers["Authorization"]);
            }
            catch (Exception e)
            {
                reply = Message(500, e.Message);
            }

            var response = context.Response;
            response.StatusCode = reply.Status;
            byte[] bytes = reply.File ?? (reply.Json == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.Json.ToString(Formatting.None)));
            response.ContentType = reply.File != null ? "application/octet-stream" : "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        Reply Route(string method, string[] route, string body, string contentType, string authorization)
        {
            string call = method + " " + string.Join("/", route);
            if (call == "POST token")
                return Token(body, contentType);

            string token = authorization != null && authorization.StartsWith("Bearer ") ? authorization.Substring(7) : "";
            if (!tokens.TryGetValue(token, out JObject client))
                return new Reply { Status = 401 };

            if (route.Length < 2 || route[0] != "api")
                return Message(404, "No route for " + call);

            var invoices = ((JArray)data["invoices"]).OfType<JObject>()
                .Where(i => (string)i["ClientId"] == (string)client["Id"]);

            if (call == "GET api/invoices/approved")
                return Json(200, new JArray(invoices
                    .Where(i => (string)i["ApprovalStatus"] == "Approved" && string.IsNullOrEmpty((string)i["VoucherNumber"]))
                    .Select(i => new JObject(i.Properties().Where(p => ApprovedFields.Contains(p.Name))))));
            if (call == "GET api/organizations")
                return Json(200, data["organizations"]);
            if (call == "GET api/clients")
                return Json(200, new JArray(data["clients"].Where(c => (string)c["OrganizationId"] == (string)client["OrganizationId"])));

            if (route[1] == "invoices" && route.Length >= 3)
            {
                JObject invoice = invoices.FirstOrDefault(i => string.Equals((string)i["InvoiceId"], route[2], StringComparison.OrdinalIgnoreCase));
                if (invoice == null)
                    return Message(404, "Invoice " + route[2] + " not found");
                if (method == "GET" && route.Length == 3)
                    return Json(200, invoice);
                if (method == "PUT" && route.Length == 4 && route[3] == "status")
                    return Status(invoice, body);
            }

            if (method == "GET" && route[1] == "attachments" && route.Length == 3)
            {
                JToken attachment = invoices.SelectMany(i => i["Attachments"] ?? new JArray())
                    .FirstOrDefault(a => string.Equals((string)a["Id"], route[2], StringComparison.OrdinalIgnoreCase));
                if (attachment == null)
                    return Message(404, "Attachment " + route[2] + " not found");
                return new Reply { Status = 200, File = File.ReadAllBytes(Path.Combine(dataFolder, "attachments", (string)attachment["FileName"])) };
            }

            if (method == "POST" && route.Length == 2)
                return Store(route[1], body);

            if ((method == "GET" || method == "DELETE") && route.Length == 3)
            {
                if (!records.TryGetValue(route[1], out var kind) || !kind.TryGetValue(route[2], out JObject record))
                    return Message(404, route[1] + " " + route[2] + " not found");
                if (method == "GET")
                    return Json(200, record);
                kind.Remove(route[2]);
                return Json(200, new JObject { ["code"] = route[2], ["description"] = "Deleted" });
            }

            return Message(404, "No route for " + call);
        }

        static readonly string[] ApprovedFields =
            { "InvoiceId", "OrganizationId", "ClientId", "InvoiceNumber", "DocumentType", "Supplier", "InvoiceType", "InvoiceStatus", "ApprovalStatus" };

        Reply Token(string body, string contentType)
        {
            JObject fields;
            if (contentType.StartsWith("application/x-www-form-urlencoded"))
            {
                var form = HttpUtility.ParseQueryString(body);
                fields = new JObject(form.AllKeys.Where(k => k != null).Select(k => new JProperty(k, form[k])));
            }
            else
            {
                try { fields = Parse(body) as JObject ?? new JObject(); }
                catch (JsonException) { fields = new JObject(); }
            }

            string id = (string)fields["client_id"];
            string secret = (string)fields["client_secret"];
            JObject client = data["clients"].OfType<JObject>().FirstOrDefault(c =>
                !string.IsNullOrEmpty(id) && (string.Equals((string)c["Id"], id, StringComparison.OrdinalIgnoreCase) || (string)c["ExternalCode"] == id)
                && !string.IsNullOrEmpty(secret) && (string)c["ApiKey"] == secret);
            if (client == null)
                return Json(400, new JObject { ["error"] = "invalid_client" });

            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            tokens[token] = client;
            return Json(200, new JObject
            {
                ["access_token"] = token,
                ["expires_in"] = "3600",
                ["token_type"] = "Bearer",
                ["scope"] = fields["scope"],
            });
        }

        Reply Status(JObject invoice, string body)
        {
            var status = Parse(body) as JObject;
            if (status == null || string.IsNullOrEmpty((string)status["Status"]))
                return Json(400, new JObject { ["ValidationMessages"] = new JArray("Status is required") });
            invoice["InvoiceStatus"] = status["Status"];
            invoice["VoucherNumber"] = status["VoucherNumber"];
            return Json(200, new JObject { ["Failed"] = new JArray() });
        }

        Reply Store(string kindName, string body)
        {
            JToken envelope;
            try { envelope = Parse(body); }
            catch (JsonException e) { return BadBody("The body is not JSON: " + e.Message); }
            var lists = (envelope as JObject)?.Properties().Where(p => p.Value is JArray).ToList();
            if (lists == null || lists.Count != 1)
                return BadBody("The body must be an object with one list of records");
            if (lists[0].Value.Any(r => !(r is JObject)))
                return BadBody("Every record in " + lists[0].Name + " must be an object");

            if (!records.TryGetValue(kindName, out var kind))
                records[kindName] = kind = new Dictionary<string, JObject>();
            var succeeded = new JArray();
            var failed = new JArray();
            foreach (JObject record in lists[0].Value)
            {
                JProperty keyProperty = record.Properties().FirstOrDefault(p => p.Name.Equals("code", StringComparison.OrdinalIgnoreCase))
                    ?? record.Properties().FirstOrDefault(p => p.Name.EndsWith("Code") || p.Name.EndsWith("Number"));
                string key = keyProperty?.Value is JValue value ? value.ToString() : "";
                var entry = new JObject { ["Item"] = AsItem(record) };
                if (key == "")
                {
                    entry["Message"] = (keyProperty?.Name ?? "code") + " is required";
                    failed.Add(entry);
                    continue;
                }
                entry["Message"] = kind.ContainsKey(key) ? "Updated" : "Created";
                kind[key] = record;
                succeeded.Add(entry);
            }
            return Json(200, new JObject { ["Succeeded"] = succeeded, ["Failed"] = failed });
        }

        static Reply BadBody(string why)
        {
            return Json(400, new JObject { ["errors"] = new JObject { ["body"] = new JArray(why) } });
        }

        // The record as the library's Item reads it: a field that Item lacks, or holds in another
        // shape, is left out.
        static JObject AsItem(JObject record)
        {
            var item = new JObject();
            foreach (JProperty property in record.Properties())
            {
                PropertyInfo field = typeof(Item).GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field == null)
                    continue;
                try
                {
                    JsonConvert.DeserializeObject(property.Value.ToString(Formatting.None), field.PropertyType);
                    item[field.Name] = property.Value.DeepClone();
                }
                catch (Exception)
                {
                }
            }
            return item;
        }
    }
}
