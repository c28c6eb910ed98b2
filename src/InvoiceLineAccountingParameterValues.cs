/*
 * Holds the internal and external codes of one accounting parameter, its chosen value and its
 * type.
 */
namespace ALVIVEL
{
    public class InvoiceLineAccountingParameterValues
    {
        public string ParameterCode { get; set; }
        public string ParameterExternalCode { get; set; }
        public string ParameterValueCode { get; set; }
        public string ParameterTypeCode { get; set; }
        public string ParameterValueExternalCode { get; set; }
    }
}
