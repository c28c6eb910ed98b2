/*
 * Gathers TransactionType entries: the constructor creates the list, AddTransactionType appends in
 * call order, and getList returns the live list, so later adds show up in it.
 */
using System.Collections.Generic;

namespace ALVIVEL
{
    public class RequestTransactionType
    {
        public List<TransactionType> transactionTypes { get; set; }
        public RequestTransactionType()
        {
            transactionTypes = new List<TransactionType>();
        }
        public void AddTransactionType(TransactionType _transactionType)
        {
            this.transactionTypes.Add(_transactionType);
        }
        public List<TransactionType> getList()
        {
            return this.transactionTypes;
        }   
    }
}
