/*
 * Sends HTTP requests to a bearer-token web API and defines the data classes whose instances make
 * up request and response payloads. Call and CallFile send the token the caller passes in as a
 * Bearer header. CallToken and CallTokenForm post without one and return the raw response body. On
 * success and on HTTP failure alike, the call methods return a string: the body (Base64 of it for
 * CallFile), "Error: " plus a message when no response arrived, or the HTTP status name, which
 * Call extends with a message taken from a JSON error body. Each Request* class that wraps a list
 * creates it in its constructor, appends to it through its Add method and hands back that same
 * instance from getList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using System.Linq;


namespace ALVIVEL
{
    /// <summary>
    /// Holds no fields, and each method builds its own HttpWebRequest, so one instance can serve
    /// any number of calls with different urls and tokens.
    /// </summary>
    public class API
    {
        #region called API

        /// <summary>
        /// Sends one request with a JSON content type and a Bearer header, and returns the response
        /// body as text. Only WebException is turned into a returned string; any other exception
        /// thrown while the request is built or sent reaches the caller. A null or empty token
        /// still adds the Authorization header.
        /// </summary>
        public string Call(string url, string method, string data, string token)
        {
            string returnResult = "";

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                // Any verb string is passed through as given; the method does not check it against
                // the data it sends.
                httpWebRequest.Method = method;
                httpWebRequest.ContentType = "application/json";

                httpWebRequest.Headers.Add("Authorization", "Bearer " + token);

                // A null or empty data skips the body entirely. If data is non-empty for a GET or
                // HEAD, GetRequestStream throws ProtocolViolationException, which is not a
                // WebException and so is not caught here.
                if (!string.IsNullOrEmpty(data))
                {
                    byte[] buffer = Encoding.UTF8.GetBytes(data);
                    using (Stream requestStream = httpWebRequest.GetRequestStream())
                    {
                        requestStream.Write(buffer, 0, buffer.Length);
                    }
                }

                // GetResponse throws WebException for 4xx and 5xx statuses, and that is what
                // routes error statuses into the catch below instead of returning their body as a
                // success.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    // The body is read as text with the reader's default encoding detection, and
                    // the response is disposed once it is read, which releases its connection.
                    returnResult = reader.ReadToEnd();
                }

            }
            catch (System.Net.WebException wex)
            {
                // WebException can include a response if there was an HTTP error code

                if (wex.Response == null)
                {
                    // A missing response means the failure happened before any HTTP status
                    // arrived, as with a failed name lookup, a refused connection or a timeout, so
                    // only the exception text is available.
                    return "Error: " + wex.Message;
                    
                }

                
                var response = (HttpWebResponse)wex.Response;
                // StatusCode.ToString() gives the enum name, so 404 becomes "NotFound" and 400
                // becomes "BadRequest". A code with no named member comes out as its digits, for
                // example "499".
                returnResult = response.StatusCode.ToString();

                // Reading and inspecting the error body has its own try, so a body that is not
                // JSON, or JSON whose root the string indexers reject (an array or a bare value),
                // ends in the inner catch instead of escaping.
                try
                {
                    using (var stream = response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                    {
                        var text = reader.ReadToEnd();
                        // An empty or whitespace body returns the bare status name, for example
                        // "NotFound".
                        if (string.IsNullOrWhiteSpace(text))
                            return returnResult;

                        // Non-JSON text such as an HTML error page makes Parse throw, and the
                        // result becomes the status name, a colon and the parser's message.
                        var j = JToken.Parse(text);

                        // Shapes are tried in a fixed order and the first non-blank match wins:
                        // message, error, errors as an array, errors as an object,
                        // ValidationMessages, then the raw body. Key lookups are case-sensitive,
                        // so "Message" does not match. For {"message":"Bad id","error":"x"} with
                        // status 400 the result is "BadRequest: Bad id".
                        var msg = j["message"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(msg))
                            return returnResult + ": " + msg;

                        // If error holds an object rather than a string, ToString returns that
                        // object's JSON text, which is then appended whole.
                        var err = j["error"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(err))
                            return returnResult + ": " + err;

                        // errors: array of objects -> first .message
                        var errorsArray = j["errors"] as JArray;
                        // Only the first array element is examined. An empty array, or a first
                        // element without a non-blank message, falls through to the later shapes.
                        if (errorsArray != null)
                        {
                            var first = errorsArray.FirstOrDefault();
                            var firstMsg = first?["message"]?.ToString();
                            if (!string.IsNullOrWhiteSpace(firstMsg))
                                return returnResult + ": " + firstMsg;
                        }

                        // errors: object -> first array -> first item (often string)
                        var errorsObj = j["errors"] as JObject;
                        // Properties are walked in document order, and the first one holding a
                        // non-empty array or a plain value decides the result. Empty arrays and
                        // nested objects are skipped. For {"errors":{"Name":["Required"]}} with
                        // status 400 the result is "BadRequest: Required", with no quotes, because
                        // ToString on a string value returns the bare text.
                        if (errorsObj != null)
                        {
                            foreach (var prop in errorsObj.Properties())
                            {
                                var v = prop.Value;

                                if (v is JArray arr && arr.First != null)
                                    return $"{returnResult}: {arr.First.ToString()}";

                                if (v is JValue val)
                                    return $"{returnResult}: {val.ToString()}";
                            }
                        }

                        // ValidationMessages (array) -> take first element
                        var valMessages = j["ValidationMessages"] as JArray;
                        // Only the first element is used, and a blank first element falls through
                        // to the raw-body fallback.
                        if (valMessages != null && valMessages.Count > 0)
                        {
                            var firstVal = valMessages.First?.ToString();
                            if (!string.IsNullOrWhiteSpace(firstVal))
                                return returnResult + ": " + firstVal;
                        }

                        // When no known field matched, the whole body is appended unchanged,
                        // however long it is.
                        return returnResult + ": " + text;
                    }
                }
                catch (Exception ex2)
                {
                    // The parse or read failure's message replaces the body text; the status name
                    // is still kept in front.
                    return returnResult + ": " + ex2.Message;
                }

            }

            // Every path in the catch block returns on its own, so this line is reached only on
            // success and carries the response body.
            return returnResult;
        }


        /// <summary>
        /// Downloads a response as bytes and returns them Base64-encoded, so binary content
        /// survives as a string: the three bytes 0x01 0x02 0x03 become "AQID". An empty body yields
        /// an empty string. No request body is written. On an HTTP error only the status name comes
        /// back, and the error body is not read.
        /// </summary>
        public string CallFile(string url, string method, string data, string token)
        {
            string returnResult = "";

            try
            {

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = method;
                // Accepting any media type lets the server return files of any content type. No
                // Content-Type is set because nothing is sent.
                httpWebRequest.Accept = "*/*";
                httpWebRequest.Headers.Add("Authorization", "Bearer " + token);

                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    MemoryStream memoryStream = new MemoryStream();
                    // Copying in 16 KB chunks until Read returns zero works without knowing the
                    // length in advance. The whole file is held in memory as the stream, then as
                    // the array, then as a Base64 string about four thirds its size.
                    byte[] buffer = new byte[16384]; // 16KB buffer
                    int bytesRead;

                    while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        memoryStream.Write(buffer, 0, bytesRead);
                    }

                    // ToArray copies exactly the bytes written, not the stream's larger internal
                    // capacity.
                    byte[] fileBytes = memoryStream.ToArray();

                    returnResult = Convert.ToBase64String(fileBytes);

                    return returnResult;
                }
            }

            catch (WebException ex)
            {
                if (ex.Response == null)
                    return "Error: " + ex.Message;

                // The error response is disposed once its status is read, which releases its
                // connection.
                using (WebResponse response = ex.Response)
                {
                    var httpResponse = (HttpWebResponse)response;
                    returnResult = httpResponse.StatusCode.ToString();
                }
            }


            return returnResult;
        }

        /// <summary>
        /// Static, so it needs no API instance. The bytes are the UTF-8 encoding of the text
        /// itself, and no Base64 decoding happens here. The returned stream starts at position
        /// zero, cannot grow past those bytes, and is disposed by the caller.
        /// </summary>
        public static Stream generateStreamFromString(string _str64)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(_str64);
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// Posts JSON with no Authorization header, so it can be used before any token exists, and
        /// returns the raw body. Unlike Call, an HTTP error returns only the status name, without
        /// the message from the error body.
        /// </summary>
        public string CallToken(string url, string data)
        {
            string returnResult = "";

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";


                // The POST request 

                if (data != "")
                {
                    // This branch runs for any data other than the empty string. A null data makes
                    // GetBytes throw ArgumentNullException, which the WebException handler does
                    // not catch.
                    byte[] buffer = Encoding.UTF8.GetBytes(data);
                    using (Stream requestStream = httpWebRequest.GetRequestStream())
                    {
                        requestStream.Write(buffer, 0, buffer.Length);
                    }
                }

                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    returnResult = reader.ReadToEnd();
                }

            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    return "Error: " + ex.Message;

                using (WebResponse response = ex.Response)
                {
                    var httpResponse = (HttpWebResponse)response;
                    returnResult = httpResponse.StatusCode.ToString();
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Follows the same steps as CallToken but labels the body as form-urlencoded. data must
        /// already be in key=value pairs joined by ampersands, such as
        /// "grant_type=password&amp;scope=api", with values escaped by the caller, because nothing
        /// here encodes them.
        /// </summary>
        public string CallTokenForm(string url, string data)
        {
            string returnResult = "";

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";


                // The POST request 

                if (data != "")
                {
                    byte[] buffer = Encoding.UTF8.GetBytes(data);
                    using (Stream requestStream = httpWebRequest.GetRequestStream())
                    {
                        requestStream.Write(buffer, 0, buffer.Length);
                    }
                }

                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    returnResult = reader.ReadToEnd();
                }

            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    return "Error: " + ex.Message;

                using (WebResponse response = ex.Response)
                {
                    var httpResponse = (HttpWebResponse)response;
                    returnResult = httpResponse.StatusCode.ToString();
                }
            }

            return returnResult;
        }



        /// <summary>
        /// Only checks that the trimmed text begins with an opening brace; the rest of the text is
        /// never parsed. This separates a JSON object body from the plain status strings the call
        /// methods return on failure. " {\"a\":1}" and a lone "{" both give true, while "[1]" and
        /// "BadRequest: x" give false. A null argument throws at Trim.
        /// </summary>
        public bool isJsonValid(string json)
        {
            Regex open = new Regex("^{");
            return open.IsMatch(json.Trim());
        }

        /// <summary>
        /// The offset follows the DateTime's Kind. Utc gives a zero offset, while Local and
        /// Unspecified take the local machine's offset for that moment.
        /// </summary>
        public DateTimeOffset getDateTimeOffset(DateTime _dateTime)
        {
            return new DateTimeOffset(_dateTime);
        }

        public DateTime getDateTime(DateTimeOffset _dateTimeOff)
        {
            // Drops the offset and returns the same instant as UTC clock time with Kind Utc. For
            // example, 10:00 at +02:00 becomes 08:00.
            return _dateTimeOff.UtcDateTime;
        }

        #endregion

    }

    /// <summary>
    /// Has no access modifier, so it is internal and cannot be used from outside this assembly,
    /// unlike the public classes around it.
    /// </summary>
    class GeneralEntity
    {
        public long StatusCode { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// A language code paired with a text. Lists of these carry the descriptions and display names
    /// of the entity classes below.
    /// </summary>
    public class DescriptionLanguage
    {
        public string LanguageCode { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Carries only a code. VatCodes below adds the reverse-charge flag.
    /// </summary>
    public class CodeVat
    {
        public string VatCode { get; set; }
    }

    /// <summary>
    /// IsReverseCharge is false unless a caller sets it.
    /// </summary>
    public class VatCodes
    {
        public string VatCode { get; set; }
        public bool IsReverseCharge { get; set; }
    }

    /// <summary>
    /// All five values are free strings with no validation. Entities collect these in their
    /// relation lists through their AddRelation methods.
    /// </summary>
    public class Relation
    {
        public string Type { get; set; }
        public string TypeCode { get; set; }
        public string Code { get; set; }
        public string Operation { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// All fields are plain strings with lower-case names and no format checks; the caller supplies
    /// the phone, email and zip code formats.
    /// </summary>
    public class Address
    {
        public string street { get; set; }
        public string city { get; set; }
        public string zipcode { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
        public string country { get; set; }
    }

    /// <summary>
    /// Account numbers and codes are held as strings exactly as given, with no validation of the
    /// IBAN or SWIFT format.
    /// </summary>
    public class BankAccount
    {
        public string bankName { get; set; }
        public string accountNumber { get; set; }
        public string ibanAccountNumber { get; set; }
        public string swiftCode { get; set; }
        public string status { get; set; }
        public string externalId { get; set; }
    }
    /// <summary>
    /// Dates are strings, so their format is whatever the caller writes; nothing here parses or
    /// compares them.
    /// </summary>
    public class Certification
    {
        public string certificationType { get; set; }
        public string certificationNumber { get; set; }
        public string certifyingOrganization { get; set; }
        public string certificationDate { get; set; }
        public string validFrom { get; set; }
        public string validTo { get; set; }


    }


    /// <summary>
    /// The snake_case names match OAuth 2.0 token request parameters. The password and
    /// client_secret are held as ordinary string properties.
    /// </summary>
    public class RequestToken
    {
        public string username { get; set; }
        public string password { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string grant_type { get; set; }
        public string scope { get; set; }
    }

    /// <summary>
    /// The names follow an OAuth 2.0 token response. expires_in is a string, so a caller that needs
    /// seconds must parse it.
    /// </summary>
    public class ResponseToken
    {
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }

    }

    /// <summary>
    /// The value always travels as text in valueString, with dataType naming how it is to be read;
    /// nothing here converts it.
    /// </summary>
    public class Setting
    {
        public string code { get; set; }
        public string dataType { get; set; }
        public string valueString { get; set; }
        public string validFromDate { get; set; }


    }

    /// <summary>
    /// displayNames is created in the constructor, so AddDisplayNames works at once. If the setter
    /// replaces it with null, both the Add and array methods throw.
    /// </summary>
    public class Settings
    {
        public string code { get; set; }
        public string displayName { get; set; }
        public List<DescriptionLanguage> displayNames { get; set; }
        public string dataType { get; set; }
        public string valueString { get; set; }

        /// <summary>
        /// Returns a copy, so changing the array does not change displayNames.
        /// </summary>
        public DescriptionLanguage[] GetDescriptionLanguageArray()
        {
            return displayNames.ToArray();
        }

        public Settings()
        {
            displayNames = new List<DescriptionLanguage>();
        }
        public void AddDisplayNames(DescriptionLanguage _descriptionLanguage)
        {
            displayNames.Add(_descriptionLanguage);
        }

    }

    /// <summary>
    /// getList returns the wrapper's own list rather than a copy, so adding to or clearing the
    /// result changes what the wrapper holds.
    /// </summary>
    public class RequestAccountingCode
    {
        public List<AccountingCode> accountingCodes { get; set; }

        public RequestAccountingCode()
        {
            accountingCodes = new List<AccountingCode>();
        }

        public void AddAccountingCode(AccountingCode _accountingCode)
        {
            accountingCodes.Add(_accountingCode);
        }

        public List<AccountingCode> getList()
        {

            return accountingCodes;
        }
    }

    /// <summary>
    /// Its property names are lower-case, unlike AccrualKey and Customer, which have the same
    /// shape. Both lists start empty.
    /// </summary>
    public class AccountingCode
    {
        public List<Relation> relations { get; set; }
        public string status { get; set; }
        public string code { get; set; }
        public List<DescriptionLanguage> description { get; set; }

        /// <summary>
        /// The array is a snapshot: items added later do not appear in it, although the
        /// DescriptionLanguage objects themselves are shared.
        /// </summary>
        public DescriptionLanguage[] GetDescriptionArray()
        {
            return description.ToArray();
        }

        public Relation[] GetRelationsArray()
        {
            return relations.ToArray();
        }

        public AccountingCode()
        {
            relations = new List<Relation>();
            description = new List<DescriptionLanguage>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            relations.Add(_relation);
        }

    }

    /// <summary>
    /// Follows the same pattern as RequestAccountingCode; getList hands out the live AccrualKeys
    /// list.
    /// </summary>
    public class RequestAccrualKey
    {
        public List<AccrualKey> AccrualKeys { get; set; }

        public RequestAccrualKey()
        {
            AccrualKeys = new List<AccrualKey>();
        }

        public void AddAccrualKey(AccrualKey _accrualKey)
        {
            AccrualKeys.Add(_accrualKey);
        }

        public List<AccrualKey> getList()
        {

            return AccrualKeys;
        }
    }

    public class AccrualKey
    {
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }

        public AccrualKey()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }
    }

    /// <summary>
    /// The list property is named ChargeCode after its element type, so ChargeCode inside this
    /// class refers to the list property except where a type is expected.
    /// </summary>
    public class RequestChargeCodes
    {
        public List<ChargeCode> ChargeCode { get; set; }

        public RequestChargeCodes()
        {
            ChargeCode = new List<ChargeCode>();
        }

        public void AddChargeCode(ChargeCode _chargeCode)
        {
            ChargeCode.Add(_chargeCode);
        }

        public List<ChargeCode> getList()
        {
            return ChargeCode;
        }
    }

    /// <summary>
    /// A flat record with three strings and no lists, so it needs no constructor.
    /// </summary>
    public class ChargeCode
    {
        public string CategoryCode { get; set; }
        public string Description { get; set; }
        public string NSAccountCode { get; set; }
    }

    public class RequestCurrency
    {
        public List<Currency> currencies { get; set; }

        public RequestCurrency()
        {
            currencies = new List<Currency>();
        }

        public void AddCurrency(Currency _currency)
        {
            currencies.Add(_currency);
        }

        public List<Currency> getList()
        {

            return currencies;
        }
    }

    /// <summary>
    /// The rate and unit count are strings, so their decimal format is left to the caller and no
    /// arithmetic happens here.
    /// </summary>
    public class Currency
    {
        public string currencyCode { get; set; }
        public string baseCurrency { get; set; }
        public string validFrom { get; set; }
        public string conversionRate { get; set; }
        public string numberOfUnits { get; set; }
    }

    public class RequestCustomer
    {
        public List<Customer> customers { get; set; }

        public RequestCustomer()
        {
            customers = new List<Customer>();
        }

        public void AddCustomer(Customer _customer)
        {
            customers.Add(_customer);
        }

        public List<Customer> getList()
        {

            return customers;
        }
    }

    /// <summary>
    /// Has the same shape as AccrualKey and FixedAsset: relations, status, code and descriptions,
    /// with both lists created up front.
    /// </summary>
    public class Customer
    {
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }

        public Customer()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }
    }

    /// <summary>
    /// getList returns the live dimensions list, and each Dimension in it can carry its own nested
    /// values.
    /// </summary>
    public class RequestDimension
    {
        public List<Dimension> dimensions { get; set; }

        public RequestDimension()
        {
            dimensions = new List<Dimension>();
        }

        public void AddDimension(Dimension _dimension)
        {
            dimensions.Add(_dimension);
        }

        public List<Dimension> getList()
        {

            return dimensions;
        }
    }

    /// <summary>
    /// Values can be sent nested under a Dimension through AddDimensionValue, or on their own
    /// through RequestDimensionValue.
    /// </summary>
    public class Dimension
    {
        public string Status { get; set; }
        public bool AnalyzeLines { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }
        /// <summary>
        /// The property shares its name with the Relation type. In the constructor, new
        /// List&lt;Relation&gt; still names the type, because a type is expected there.
        /// </summary>
        public List<Relation> Relation { get; set; }
        public List<DimensionValue> DimensionValues { get; set; }

        public Dimension()
        {
            Description = new List<DescriptionLanguage>();
            Relation = new List<Relation>();
            DimensionValues = new List<DimensionValue>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relation.Add(_relation);
        }

        public void AddDimensionValue(DimensionValue _dimensionValue)
        {
            DimensionValues.Add(_dimensionValue);
        }

    }

    public class RequestDimensionValue
    {
        /// <summary>
        /// The property is named DimensionsValue, while Dimension's nested list is DimensionValues.
        /// </summary>
        public List<DimensionValue> DimensionsValue { get; set; }

        public RequestDimensionValue()
        {
            DimensionsValue = new List<DimensionValue>();
        }

        public List<DimensionValue> getList()
        {

            return DimensionsValue;
        }

        public void AddDimensionValue(DimensionValue _dimensionValue)
        {
            DimensionsValue.Add(_dimensionValue);
        }
    }

    /// <summary>
    /// Each value carries its own DimensionCode field, because in RequestDimensionValue no parent
    /// Dimension holds it.
    /// </summary>
    public class DimensionValue
    {
        public string DimensionCode { get; set; }
        public List<Relation> Relations { get; set; }
        public List<string> Aliases { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }
        /// <summary>
        /// A list of Setting records, not the Settings class with display names.
        /// </summary>
        public List<Setting> Settings { get; set; }

        public DimensionValue()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
            Aliases = new List<string>();
            Settings = new List<Setting>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        /// <summary>
        /// Appends one alias per call; duplicates are kept.
        /// </summary>
        public void AddAliase(string _aliases)
        {
            Aliases.Add(_aliases);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }

        public void AddSetting(Setting _setting)
        {
            Settings.Add(_setting);
        }

    }

    public class RequestFixedAsset
    {
        public List<FixedAsset> FixedAssets { get; set; }

        public RequestFixedAsset()
        {
            FixedAssets = new List<FixedAsset>();
        }

        public void AddFixedAsset(FixedAsset _fixedAssets)
        {
            FixedAssets.Add(_fixedAssets);
        }

        public List<FixedAsset> getList()
        {

            return FixedAssets;
        }
    }

    public class FixedAsset
    {
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }

        public FixedAsset()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }

    }

    /// <summary>
    /// A single status record rather than a list wrapper. Its casing is mixed, with message in
    /// lower case next to Status and VoucherNumber.
    /// </summary>
    public class RequestInvoiceStatus
    {
        public string Status { get; set; }
        public string VoucherNumber { get; set; }
        public string message { get; set; }
    }

    public class RequestItemSalesTaxGroup
    {
        public List<ItemSalesTaxGroup> ItemSalesTaxGroup { get; set; }

        public RequestItemSalesTaxGroup()
        {
            ItemSalesTaxGroup = new List<ItemSalesTaxGroup>();
        }

        public void AddItemSalesTaxGroup(ItemSalesTaxGroup _itemSalesTaxGroup)
        {
            ItemSalesTaxGroup.Add(_itemSalesTaxGroup);
        }

        public List<ItemSalesTaxGroup> getList()
        {

            return ItemSalesTaxGroup;
        }
    }

    /// <summary>
    /// VatCodes here is a list of plain code strings. SalesTaxGroup keeps VatCodes objects that
    /// also carry the reverse-charge flag.
    /// </summary>
    public class ItemSalesTaxGroup
    {
        public string Code { get; set; }
        public List<DescriptionLanguage> DescriptionLanguages { get; set; }
        public string ExternalId { get; set; }
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public List<string> VatCodes { get; set; }

        public ItemSalesTaxGroup()
        {
            DescriptionLanguages = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
            VatCodes = new List<string>();
        }

        public void AddDescriptionLanguages(DescriptionLanguage _descriptionLanguage)
        {
            DescriptionLanguages.Add(_descriptionLanguage);
        }

        public void AddRelations(Relation _relation)
        {
            Relations.Add(_relation);
        }

        /// <summary>
        /// Adds one code per call, with no check for duplicates or blanks.
        /// </summary>
        public void AddVatCodes(string _vatCodes)
        {
            VatCodes.Add(_vatCodes);
        }
    }

    public class RequestPaymentTerm
    {
        /// <summary>
        /// The list is named PaymentTerm, after its element type, as in RequestChargeCodes.
        /// </summary>
        public List<PaymentTerm> PaymentTerm { get; set; }

        public RequestPaymentTerm()
        {
            PaymentTerm = new List<PaymentTerm>();
        }

        public void AddPaymentTerm(PaymentTerm _paymentTerm)
        {
            PaymentTerm.Add(_paymentTerm);
        }

        public List<PaymentTerm> getList()
        {

            return PaymentTerm;
        }
    }

    public class PaymentTerm
    {
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }

        public PaymentTerm()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }
    }

    public class RequestProject
    {
        public List<Project> Projects { get; set; }

        public RequestProject()
        {
            Projects = new List<Project>();
        }

        public void AddProject(Project _project)
        {
            Projects.Add(_project);
        }

        public List<Project> getList()
        {

            return Projects;
        }
    }

    /// <summary>
    /// Like DimensionValue, a project carries Setting records alongside its relations and
    /// descriptions. All three lists are created in the constructor.
    /// </summary>
    public class Project
    {
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }
        public List<Setting> Settings { get; set; }

        public Project()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
            Settings = new List<Setting>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }

        public void AddSetting(Setting _setting)
        {
            Settings.Add(_setting);
        }
    }

    public class RequestProjectCategory
    {
        /// <summary>
        /// The property is spelled ProjectCategorys.
        /// </summary>
        public List<ProjectCategory> ProjectCategorys { get; set; }

        public RequestProjectCategory()
        {
            ProjectCategorys = new List<ProjectCategory>();
        }

        public void AddProjectCategory(ProjectCategory _projectCategory)
        {
            ProjectCategorys.Add(_projectCategory);
        }

        public List<ProjectCategory> getList()
        {

            return ProjectCategorys;
        }
    }

    /// <summary>
    /// Has no relations, unlike most entities here; only descriptions are collected.
    /// </summary>
    public class ProjectCategory
    {
        public string Status { get; set; }
        public string Code { get; set; }
        public List<DescriptionLanguage> Description { get; set; }

        public ProjectCategory()
        {
            Description = new List<DescriptionLanguage>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }
    }

    public class RequestPurchaseOrder
    {
        public List<PurchaseOrder> purchaseOrders { get; set; }

        public RequestPurchaseOrder()
        {
            purchaseOrders = new List<PurchaseOrder>();
        }

        public void AddPurchaseOrder(PurchaseOrder _purchaseOrder)
        {
            purchaseOrders.Add(_purchaseOrder);
        }

        public List<PurchaseOrder> getList()
        {
            return purchaseOrders;
        }
    }


    /// <summary>
    /// Dates, currency and status are strings with no checks. Lines are appended through
    /// AddPurchaseOrderLine, in the order given.
    /// </summary>
    public class PurchaseOrder
    {
        public string purchaseOrderNumber { get; set; }
        public string orderDate { get; set; }
        public string erpVendorId { get; set; }
        public string purchaser { get; set; }
        public string currency { get; set; }
        public List<PurchaseOrderLine> purchaseOrderLines { get; set; }
        public string categoryCode { get; set; }
        public string status { get; set; }
        public string alternativePurchaseOrderNumber { get; set; }

        public PurchaseOrder()
        {
            purchaseOrderLines = new List<PurchaseOrderLine>();
        }

        public void AddPurchaseOrderLine(PurchaseOrderLine _purchaseOrderLine)
        {
            purchaseOrderLines.Add(_purchaseOrderLine);
        }

        /// <summary>
        /// Returns the order's own list, so changes through it affect the order. The array method
        /// below returns a copy.
        /// </summary>
        public List<PurchaseOrderLine> getListPurchaseOrderLine()
        {
            return purchaseOrderLines;
        }

        public PurchaseOrderLine[] getListPurchaseOrderLineArray()
        {
            return purchaseOrderLines.ToArray();
        }
    }

    /// <summary>
    /// Quantities, prices, percentages and amounts are all strings, so nothing here checks that
    /// netAmount, discountAmount and totalAmount agree; the caller must format and reconcile them.
    /// </summary>
    public class PurchaseOrderLine
    {
        public string supplierItemNumber { get; set; }
        public string customerItemNumber { get; set; }
        public string description { get; set; }
        public string quantityOrdered { get; set; }
        public string quantityRemaining { get; set; }
        public string quantityReceived { get; set; }
        public string quantityInvoiced { get; set; }
        public string unitPrice { get; set; }
        public string unit { get; set; }
        public string vatPercentage { get; set; }
        public string netAmount { get; set; }
        public string discountPercentage { get; set; }
        public string discountAmount { get; set; }
        public string totalAmount { get; set; }
        public string receivedNetAmount { get; set; }
        public string lastReceived { get; set; }
        public List<GoodsReceipt> goodsReceipts { get; set; }
        public string categoryCode { get; set; }
        public string status { get; set; }
        public string purchaseOrderLineNumber { get; set; }
        public List<AccountingParameter> accountingParameters { get; set; }

        public PurchaseOrderLine()
        {
            goodsReceipts = new List<GoodsReceipt>();
            accountingParameters = new List<AccountingParameter>();
        }

        public void AddGoodsReceipt(GoodsReceipt _goodsReceipt)
        {
            goodsReceipts.Add(_goodsReceipt);
        }

        public void AddAccountingParameter(AccountingParameter _accountingParameter)
        {
            accountingParameters.Add(_accountingParameter);
        }

        /// <summary>
        /// Returns the live list. getListGoodsReceiptArray returns a snapshot copy instead.
        /// </summary>
        public List<GoodsReceipt> getListGoodsReceipt()
        {
            return goodsReceipts;
        }

        public GoodsReceipt[] getListGoodsReceiptArray()
        {
            return goodsReceipts.ToArray();
        }

        /// <summary>
        /// Returns the live list, matching getListGoodsReceipt. getListAccountingParameterArray
        /// returns a snapshot copy instead.
        /// </summary>
        public List<AccountingParameter> getListAccountingParameter()
        {
            return accountingParameters;
        }

        public AccountingParameter[] getListAccountingParameterArray()
        {
            return accountingParameters.ToArray();
        }

    }

    /// <summary>
    /// Unlike the line it belongs to, this record uses PascalCase property names; the quantity is
    /// still a string.
    /// </summary>
    public class GoodsReceipt
    {
        public string GoodsReceiptNumber { get; set; }
        public string QuantityReceived { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Three strings naming the parameter type, its code and the chosen value code, with no list of
    /// allowed values kept here.
    /// </summary>
    public class AccountingParameter
    {
        public string ParameterType { get; set; }
        public string ParameterValueCode { get; set; }
        public string ParameterCode { get; set; }
    }

    /// <summary>
    /// Lets relations be sent on their own, apart from the entities that also hold Relation lists.
    /// </summary>
    public class RequestRelation
    {
        public List<Relation> Relations { get; set; }

        public RequestRelation()
        {
            Relations = new List<Relation>();
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }

        public List<Relation> getList()
        {
            return Relations;
        }
    }

    public class RequestSalesTaxGroup
    {
        public List<SalesTaxGroup> SalesTaxGroup { get; set; }

        public RequestSalesTaxGroup()
        {
            SalesTaxGroup = new List<SalesTaxGroup>();
        }

        public void AddSalesTaxGroup(SalesTaxGroup _salesTaxGroup)
        {
            SalesTaxGroup.Add(_salesTaxGroup);
        }

        public List<SalesTaxGroup> getList()
        {

            return SalesTaxGroup;
        }
    }

    /// <summary>
    /// Reverse-charge information lives on each VatCodes item rather than on the group.
    /// </summary>
    public class SalesTaxGroup
    {
        public string Code { get; set; }
        public List<DescriptionLanguage> DescriptionLanguages { get; set; }
        public string ExternalId { get; set; }
        public List<Relation> Relations { get; set; }
        public string Status { get; set; }
        public List<VatCodes> VatCodes { get; set; }

        public SalesTaxGroup()
        {
            DescriptionLanguages = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
            VatCodes = new List<VatCodes>();
        }

        public void AddDescriptionLanguages(DescriptionLanguage _descriptionLanguage)
        {
            DescriptionLanguages.Add(_descriptionLanguage);
        }

        public void AddRelations(Relation _relation)
        {
            Relations.Add(_relation);
        }

        /// <summary>
        /// Despite the name, it appends any VatCodes object. Whether it is reverse charge depends
        /// only on that object's IsReverseCharge flag.
        /// </summary>
        public void AddVatCodesReverseCharges(VatCodes _vatCodes)
        {
            VatCodes.Add(_vatCodes);
        }
    }


    /// <summary>
    /// Follows the same wrapper pattern: the constructor creates the suppliers list, AddSupplier
    /// appends to it, and getList returns it.
    /// </summary>
    public class RequestSupplier
    {
        public List<Supplier> suppliers { get; set; }

        public RequestSupplier()
        {
            suppliers = new List<Supplier>();
        }

        public void AddSupplier(Supplier _supplier)
        {
            suppliers.Add(_supplier);
        }

        /// <summary>
        /// The caller gets the wrapper's own list, so suppliers added through it are included in
        /// the request.
        /// </summary>
        public List<Supplier> getList()
        {

            return suppliers;
        }
    }


}
