/*
 * Models an invoice read from JSON, with header fields, amount totals, party data and several
 * child lists: invoice lines, accounting lines, tax details, attachments, parameter values and
 * purchase-order matching lines. The ResponseInvoice, InvoiceLine, InvoiceAccountingLine and
 * PurchaseInvoiceLines constructors create their lists, so a list missing from the input stays
 * empty rather than null and its getters still work. Each getList-style method returns the live
 * list, while each Array method copies it with ToArray. Amounts, rates and counts are kept as
 * strings and must be parsed before any arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseInvoice
    {

        public bool SupplierIsApproved{ get; set; }
        public string InvoiceSourceType{ get; set; }
        /// <summary>
        /// These dates are non-nullable, so when the input leaves one out it stays
        /// default(DateTimeOffset), and by type alone a missing date cannot be told apart from a
        /// real one.
        /// </summary>
        public DateTimeOffset InvoiceDate{ get; set; }
        public DateTimeOffset PostingDate{ get; set; }
        public DateTimeOffset DueDate{ get; set; }
        public DateTimeOffset ReceivedDate{ get; set; }
        public string InvoiceCurrency{ get; set; }
        public string CustomerReference{ get; set; }
        public string SupplierReference{ get; set; }
        public string PurchaserName{ get; set; }
        public string KidNumber{ get; set; }
        public string PaymentReference{ get; set; }
        public string VoucherNumber{ get; set; }
        public string PaymentTerms{ get; set; }
        public string BuyerReference{ get; set; }
        public string BuyerContactPerson{ get; set; }
        public string Project{ get; set; }
        public string Department{ get; set; }
        public string CarPlateNumber{ get; set; }
        public string OrderReference{ get; set; }
        public Boolean DoNotPay{ get; set; }
        public string SupplierNsAccount{ get; set; }

        /// <summary>
        /// Single objects such as InvoiceAmount, SupplierParty, CustomerParty and Buyer are not
        /// created by the constructor and stay null when absent, so check them before reading their
        /// fields.
        /// </summary>
        public InvoiceAmount InvoiceAmount { get; set; }

        public ErParty SupplierParty { get; set; }

        public ErParty CustomerParty { get; set; }

        public Buyer Buyer { get; set; }

        public string AccountNumber { get; set; }

        public string PurchaseOrderNumber { get; set; }

        public Boolean IsDeleted { get; set; }

        /// <summary>
        /// Each list starts empty from the constructor; if the input sets one to null, its Array
        /// getter below throws NullReferenceException.
        /// </summary>
        public List<InvoiceParameterValue> InvoiceParameterValues { get; set; }
        public List<InvoiceLine> InvoiceLines { get; set; }
        public List<Attachment> Attachments { get; set; }
        public List<TaxDetail> TaxDetails { get; set; }

        public List<InvoiceAccountingLine> InvoiceAccountingLines { get; set; }

        /// <summary>
        /// Nullable, so an id absent from the input stays null; test HasValue before reading
        /// .Value, which throws otherwise.
        /// </summary>
        public Nullable<Guid> InvoiceId { get; set; }
        public Nullable<Guid> OrganizationId { get; set; }
        public Nullable<Guid> ClientId { get; set; }
        public string InvoiceNumber { get; set; }
        public String DocumentType { get; set; }

        /// <summary>
        /// Typed as SupplierInvoice, a short code, name, organization number and bank account
        /// record, not the fuller Supplier class.
        /// </summary>
        public SupplierInvoice Supplier { get; set; }

        public String InvoiceType { get; set; }

        public string InvoiceStatus { get; set; }

        public String semineUrl { get; set; }

        #region InvoiceLine

        /// <summary>
        /// Despite the surrounding region label, these two belong to the invoice itself, not to
        /// InvoiceLine.
        /// </summary>
        public string SupplierVatCode { get; set; }
        public string PaymentTermCode { get; set; }
    
    #endregion

    public String ApprovalStatus { get; set; }

    /// <summary>
    /// Purchase-order matching lines; the invoice also keeps its own
    /// InvoiceLineAccountingParameterValues list, apart from the one inside each
    /// PurchaseInvoiceLines entry.
    /// </summary>
    public List<PurchaseInvoiceLines> PurchaseInvoiceLines { get; set; }
    public List<InvoiceLineAccountingParameterValues> InvoiceLineAccountingParameterValues { get; set; }


        /// <summary>
        /// Creates all seven list properties, so each getter and ToArray call below has a list to
        /// work on unless one is later set to null.
        /// </summary>
        public ResponseInvoice()
        {
            InvoiceLines = new List<InvoiceLine>();
            TaxDetails = new List<TaxDetail>();
            Attachments = new List<Attachment>();
            InvoiceAccountingLines = new List<InvoiceAccountingLine>();
            InvoiceParameterValues = new List<InvoiceParameterValue>();
            PurchaseInvoiceLines = new List<PurchaseInvoiceLines>();
            InvoiceLineAccountingParameterValues = new List<InvoiceLineAccountingParameterValues>();

        }

        /// <summary>
        /// Returns the live list: adding or removing through it changes this invoice.
        /// </summary>
        public List<InvoiceLine> getListInvoiceLine()
        {
            return InvoiceLines;
        }
        /// <summary>
        /// ToArray copies the current items into a new array, so later list changes do not show in
        /// it, though the line objects themselves are shared.
        /// </summary>
        public InvoiceLine[] getInvoiceLineArray()
        {
            return InvoiceLines.ToArray();
        }
        public List<TaxDetail> getListTaxDetail()
        {
            return TaxDetails;
        }
        public TaxDetail[] getTaxDetailArray()
        {
            return TaxDetails.ToArray();
        }
        public List<Attachment> getListAttachment()
        {
            return Attachments;
        }
        public Attachment[] getAttachmentArray()
        {
            return Attachments.ToArray();
        }
        public List<InvoiceAccountingLine> getListInvoiceAccountingLine()
        {
            return InvoiceAccountingLines;
        }
        public InvoiceAccountingLine[] getInvoiceAccountingLineArray()
        {
            return InvoiceAccountingLines.ToArray();
        }
        public List<InvoiceParameterValue> getListInvoiceParameterValue()
        {
            return InvoiceParameterValues;
        }

        public InvoiceParameterValue[] getInvoiceParameterValueArray()
        {
            return InvoiceParameterValues.ToArray();
        }

        /// <summary>
        /// The method name differs from the property it returns: PurchaseInvoiceLines.
        /// </summary>
        public List<PurchaseInvoiceLines> getPurchaseOrderInvoiceLines()
        {
            return PurchaseInvoiceLines;
        }

        public PurchaseInvoiceLines[] getPurchaseOrderInvoiceLinesArray()
        {
            return PurchaseInvoiceLines.ToArray();
        }

        /// <summary>
        /// Returns the invoice-level InvoiceLineAccountingParameterValues list, not the lists held
        /// by each purchase line.
        /// </summary>
        public List<InvoiceLineAccountingParameterValues> getPurchaseOrderParameters()
        {
            return InvoiceLineAccountingParameterValues;
        }
        public InvoiceLineAccountingParameterValues[] getPurchaseOrderParametersArray()
        {
            return InvoiceLineAccountingParameterValues.ToArray();
        }
    }

    public class Buyer
    {
        public string Email{ get; set; }
        public string Name{ get; set; }
    }

    /// <summary>
    /// Holds a value in string, bool, integer-text or decimal-text form; IntegerValue and
    /// DecimalValue are strings that need parsing, and BoolValue defaults to false when absent.
    /// </summary>
    public class InvoiceParameterValue
    {

        public Nullable<Guid> InvoiceId { get; set; }
        public Nullable<Guid> InvoiceLineId { get; set; }
        public Nullable<Guid> InvoiceParameterId { get; set; }
        public string StringValue { get; set; }
        public Boolean BoolValue { get; set; }
        public string IntegerValue { get; set; }
        public string DecimalValue { get; set; }
    }

    /// <summary>
    /// Describes one attached file; PageCount is text, and IsInvoicePdf defaults to false when the
    /// input omits it.
    /// </summary>
    public class Attachment
    {

        public Nullable<Guid> Id { get; set; }
        public Boolean IsInvoicePdf { get; set; }
        public string FileName { get; set; }
        public string PageCount { get; set; }
    }
    /// <summary>
    /// Invoice-level totals, each held as a string; ConversionDate is a non-nullable DateTimeOffset
    /// and keeps its default when absent.
    /// </summary>
    public class InvoiceAmount
    {
        public string ConversionRate{ get; set; }
        public DateTimeOffset ConversionDate{ get; set; }
        public string TotalAmount{ get; set; }
        public string BalanceAmount{ get; set; }
        public string VatAmount{ get; set; }
        public string AccountingLineTotalAmount{ get; set; }
        public string AccountingLineRemainingTotal{ get; set; }
        public string NetAmount{ get; set; }
        public string ReportingAmount{ get; set; }
        public string RoundingAmount{ get; set; }
    }

    /// <summary>
    /// Shared shape for SupplierParty and CustomerParty: name, identifiers, contact details,
    /// address and two bank account forms, all as strings.
    /// </summary>
    public class ErParty
    {
        public string Name{ get; set; }
        public string VatNumber{ get; set; }
        public string OrganizationNumber{ get; set; }
        public string OrganizationNumberAuthority{ get; set; }
        public string Phone{ get; set; }
        public string Mobile{ get; set; }
        public string Web{ get; set; }
        public string Street{ get; set; }
        public string Zip{ get; set; }
        public string Country{ get; set; }
        public string City{ get; set; }
        public string BankAccountNumber{ get; set; }
        public string IbanAccountNumber{ get; set; }
    }

    /// <summary>
    /// One accounting line of the invoice; its amounts, line number and period fields are strings,
    /// and its own parameter list starts empty from the constructor.
    /// </summary>
    public class InvoiceAccountingLine
    {

        public DateTimeOffset PostingDate { get; set; }
        public string Description { get; set; }
        public string LineType { get; set; }
        public DateTimeOffset IssueDate { get; set; }
        public string Currency { get; set; }

        public string NetAmount { get; set; }
        public string TotalAmount { get; set; }
        public string GrossAmount { get; set; }
        public string VatAmount { get; set; }
        public string ExchangeRate { get; set; }
        public string LineNumber { get; set; }
        public string Discount { get; set; }
        public string DebitLedgerType { get; set; }
        public string CreditLedgerType { get; set; }
        /// <summary>
        /// Period start year, month and count are text, so parse them before building dates or
        /// looping over periods.
        /// </summary>
        public string PeriodStartYear { get; set; }
        public string PeriodStartMonth { get; set; }
        public string PeriodCount { get; set; }

        public List<Parameter> InvoiceAccountingLineParameters{ get; set; }

        public InvoiceAccountingLine()
        {
            InvoiceAccountingLineParameters = new List<Parameter>();
        }
        public List<Parameter> getListAccountingLineParameter()
        {
            return InvoiceAccountingLineParameters;
        }

        /// <summary>
        /// Copies the parameters as they are at call time; throws if
        /// InvoiceAccountingLineParameters was set to null.
        /// </summary>
        public Parameter[] getAccountingLineParameterArray()
        {
            return InvoiceAccountingLineParameters.ToArray();
        }
    }

    /// <summary>
    /// A coded accounting parameter with an optional parent code, used in both InvoiceLine and
    /// InvoiceAccountingLine parameter lists.
    /// </summary>
    public class Parameter
    {
        public string Code{ get; set; }
        public string ParentCode{ get; set; }
        public string Type{ get; set; }
        public string PayableType{ get; set; }
    }

    /// <summary>
    /// One invoice line; quantities, prices, amounts and rates are strings, and the constructor
    /// creates only AccountingParameters and InvoiceParameterValues.
    /// </summary>
    public class InvoiceLine
    {

        public string LineNumber { get; set; }
        public string InvoiceLineNumber { get; set; }
        public string ReferenceLineNumber { get; set; }
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string UnitPrice { get; set; }
        public string TotalAmount { get; set; }
        public string Discount { get; set; }
        public string VatRate { get; set; }
        public string VatAmount { get; set; }
        public string Status { get; set; }
        public string Text { get; set; }
        public DateTimeOffset IssueDate { get; set; }
        public string Currency { get; set; }
        public string ConversionRate { get; set; }
        public bool IsGroupingMasterLine { get; set; }
        public string LedgerType { get; set; }

        public List<Parameter> AccountingParameters{ get; set; }
        public List<InvoiceParameterValue> InvoiceParameterValues{ get; set; }
        /// <summary>
        /// Holds untyped elements and, like PurchaseOrderDetails, is not created by the
        /// constructor, so both are null when the input omits them.
        /// </summary>
        public List<Object> ChildInvoiceLines{ get; set; }
        public PurchaseOrderDetails PurchaseOrderDetails{ get; set; }

        public bool IsDeleted { get; set; }

        public InvoiceLine()
        {
            AccountingParameters = new List<Parameter>();
            InvoiceParameterValues = new List<InvoiceParameterValue>();
        }
        public List<Parameter> getListAccountingParameter()
        {
            return AccountingParameters;
        }
        public Parameter[] getAccountingParameterArray()
        {
            return AccountingParameters.ToArray();
        }
        public List<InvoiceParameterValue> getListInvoiceParameterValue()
        {
            return InvoiceParameterValues;
        }
        public InvoiceParameterValue[] getInvoiceParameterValueArray()
        {
            return InvoiceParameterValues.ToArray();
        }

    }

    /// <summary>
    /// Purchase-order match data for one invoice line, with matched quantity and amounts kept as
    /// strings.
    /// </summary>
    public class PurchaseOrderDetails
    {
        public string PurchaseOrderNumber{ get; set; }
        public string PurchaseOrderLineNumber{ get; set; }
        public string CategoryCode{ get; set; }
        public string MatchedQuantity{ get; set; }
        public string UnitPrice{ get; set; }
        public string MatchedNetAmount{ get; set; }
        public string MatchedTotalAmount{ get; set; }
    }

    /// <summary>
    /// Short supplier record used by ResponseInvoice.Supplier.
    /// </summary>
    public class SupplierInvoice
    {
        public string Code{ get; set; }
        public string Name{ get; set; }
        public string OrganizationNumber{ get; set; }
        public string BankAccount{ get; set; }
    }

    /// <summary>
    /// One tax breakdown row: rate and amount are text, alongside category, type and exemption
    /// reason.
    /// </summary>
    public class TaxDetail
    {
        public string Currency{ get; set; }
        public string TaxRate{ get; set; }
        public string TaxAmount{ get; set; }
        public string TaxCategory{ get; set; }
        public string TaxExemptionReason{ get; set; }
        public string TaxType{ get; set; }
    }

    #region PurchaseOrderInvoice

    /// <summary>
    /// One invoice line matched against a purchase order and goods receipt. It holds the
    /// invoice-side values, the order-side values, the *Devitation fields and the amounts taken
    /// from accounting lines side by side, all as strings except PostingDate.
    /// </summary>
    public class PurchaseInvoiceLines
    {
        public string InvoiceLineNumber { get; set; }

        public string InvoiceLineSupplierItemNumber { get; set; }

        public string InvoiceLineCategoryCode { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string PurchaseOrderCurrency { get; set; }
        public string PurchaseOrderLineNumber { get; set; }
        public string GoodsReceiptNumber { get; set; }
        public string GoodsReceiptLineNumber { get; set; }
        public string PurchaseOrderLineQuantityMatched { get; set; }
        public string PurchaseOrderLineUnitPrice { get; set; }
        public string PurchaseOrderLineCustomerItemNumber { get; set; }
        public string PurchaseOrderLineMatchedNetAmount { get; set; }
        public string PurchaseOrderLineMatchedTotalAmount { get; set; }
        public string InvoiceLineTotalAmount { get; set; }
        public string InvoiceLineQuantity { get; set; }
        public string InvoiceLineUnitPrice { get; set; }
        public string InvoiceLineNetAmount { get; set; }
        public string InvoiceLineDiscountAmount { get; set; }
        public string InvoiceLineText { get; set; }
        public string PurchaseInvoiceLineNetAmountDevitation { get; set; }
        public string PurchaseInvoiceLineQuantityDevitation { get; set; }
        public string PurchaseInvoiceLineTotalAmountDevitation { get; set; }
        public string PurchaseInvoiceLineUnitPriceDevitation { get; set; }
        public string NetAmountFromAccountingLine { get; set; }
        public string TotalAmountFromAccountingLine { get; set; }
        public string GrossAmountFromAccountingLine { get; set; }
        public string VatAmountFromAccountingLine { get; set; }
        public string TaxableAmountFromAccountingLine { get; set; }
        public DateTimeOffset PostingDate { get; set; }
        public string InvoiceLineGtInType { get; set; }
        public string InvoiceLineGtIn { get; set; }
        public string InvoiceLineCapturedPurchaseOrderNumber { get; set; }
        public string InvoiceLineCapturedPurchaseOrderLineNumber { get; set; }

        /// <summary>
        /// Each line has its own parameter list, created empty by the constructor and separate from
        /// the invoice-level list of the same type.
        /// </summary>
        public List<InvoiceLineAccountingParameterValues> InvoiceLineAccountingParameterValues { get; set; }

        public PurchaseInvoiceLines()
        {
            InvoiceLineAccountingParameterValues = new List<InvoiceLineAccountingParameterValues>();
        }
        public List<InvoiceLineAccountingParameterValues> getListInvoiceLineAccountingParameterValues()
        {
            return InvoiceLineAccountingParameterValues;
        }
        /// <summary>
        /// Copies the list; throws if the property was set to null.
        /// </summary>
        public InvoiceLineAccountingParameterValues[] getInvoiceLineAccountingParameterValuesArray()
        {
            return InvoiceLineAccountingParameterValues.ToArray();
        }
    }

    #endregion
}
