// Replacement for Microsoft.Office.Interop.Word, which NuGet does not serve here: a plain stand-in for
// Word, a host program, with only the members that SalaryDoc.PrintDocx calls. Nothing is opened in
// Word; PrintOut writes one line naming the document, the printer and the number of copies.
using System;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Application()
        {
            this.Documents = new Documents(this);
            this.ActivePrinter = "";
        }

        public Documents Documents { get; }

        public string ActivePrinter { get; set; }

        public void Quit()
        {
        }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Open(string fileName)
        {
            return new Document(this.application, fileName);
        }
    }

    public class Document
    {
        internal Document(Application application, string fullName)
        {
            this.Application = application;
            this.FullName = fullName;
        }

        public Application Application { get; }

        public string FullName { get; }

        public void PrintOut(int Copies = 1)
        {
            Console.WriteLine("PrintOut: " + this.FullName + " on printer '" + this.Application.ActivePrinter + "', copies: " + Copies);
        }

        public void Close()
        {
        }
    }
}
