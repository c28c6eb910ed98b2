// Stand-in for the e-invoice service that ALVIVEL talks to, which can't be had here.
// Usage: dotnet run --project stubs/EInvoiceService -- [base url] [data folder]
using System;
using System.IO;
using System.Threading;

namespace EInvoiceService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
            new Service(url, data).Start();
            Console.WriteLine("E-invoice stand-in listening on " + url + " with the data in " + data);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
