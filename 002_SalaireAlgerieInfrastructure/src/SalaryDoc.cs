/*
 * Builds a French-labelled payslip as a .docx with the Xceed DocX library, then optionally shows
 * or prints it. printSalaryDoc creates the month folder under WorkPath and lays out, in order, a
 * first-page header and footer, the company block, the title, a period table and an employee
 * table. It then adds an earnings and deductions table extended by one row per credit and per
 * debit, a totals table and a dated signature line, and saves the file. Only after a successful
 * save does it open Word or pass the file to PrintDocx, which prints through Word automation. It
 * returns 0 on success and -1 when saving throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.Word;
using SalaireAlgerie.Business;
using Xceed.Words.NET;
using Alignment = Xceed.Words.NET.Alignment;
using AutoFit = Xceed.Words.NET.AutoFit;
using Font = Xceed.Words.NET.Font;
using Image = Xceed.Words.NET.Image;
using Paragraph = Xceed.Words.NET.Paragraph;
using Row = Xceed.Words.NET.Row;
using Table = Xceed.Words.NET.Table;
using TableDesign = Xceed.Words.NET.TableDesign;


namespace SalaireAlgerie.Infrastructure
{
    public class SalaryDoc : ISalaryDoc
    {
        public SalaryDoc()
        {
        }

        /// <summary>
        /// Saves the payslip as printSalaryDoc does, without opening it in Word or printing it, and
        /// returns its status.
        /// </summary>
        public int saveSalaryDoc(Employee e, Salary s, Month m, List<Credit> c, List<Debit> d,
            CompanyInfos ci, PrintSettings printSettings)
        {
            // A new PrintSettings is built that copies every other setting from the caller's
            // object, so the caller's object is not modified.
            return printSalaryDoc(e, s, m, c, d, ci, new PrintSettings(false, false, printSettings.PrinterName,
                printSettings.NumberOfCopies, printSettings.LogoHeader, printSettings.LogoPage, printSettings.LogoPath, printSettings.WorkPath));
        }

        public int printSalaryDoc(Employee employee, Salary salary, Month month, List<Credit> credits,
            List<Debit> debits,
            CompanyInfos companyInfos, PrintSettings printSettings)
        {
            // Paths use Windows backslashes. A WorkPath of D:\Out with month 3 gives D:\Out\, then
            // the MonthEnum name for 3, a hyphen and the YearEnum name for the year; a value with
            // no enum member prints as its number.
            var workPath = printSettings.WorkPath + "\\";
            var defaultPath = workPath + ((MonthEnum)month.month).ToString() + "-" + ((YearEnum)month.year).ToString();
            var logoPath = printSettings.LogoPath;

            // CreateDirectory also creates missing parent folders, so a WorkPath that does not
            // exist yet is created as well.
            if (!Directory.Exists(defaultPath)) Directory.CreateDirectory(defaultPath);
            // The file is named after the employee and its id, so two employees with the same last
            // and first name in one month each keep their own payslip.
            var salaryDocName = defaultPath + "\\" + employee.LastName + " " + employee.FirstName + " " + employee.Id + ".docx";

            //Create a document
            var document = DocX.Create(salaryDocName, DocumentTypes.Document);

            //Create footers
            document.AddFooters();
            //Create headers
            document.AddHeaders();

            //Use different first page header/footer
            document.DifferentFirstPage = true;

            //Use different odd and even page header/footers.
            document.DifferentOddAndEvenPages = true;

            //Insert first page footer.
            document.Footers.First.InsertParagraph(companyInfos.Footer).FontSize(10).Alignment = Alignment.center;


            // Only the first-page header gets this 1 by 3 table holding the logo, member number
            // and RC. DifferentFirstPage gives later pages separate headers, which this method
            // leaves untouched.
            var headerTable1 = document.Headers.First.InsertTable(1, 3);
            headerTable1.Design = TableDesign.PlainTable4;
            headerTable1.AutoFit = AutoFit.ColumnWidth;

            //left cell
            var leftCell = document.Headers.First.Tables[0].Rows[0].Cells[0].Paragraphs[0];
            // The logo column gets a width of 40, matching the 40 by 40 picture placed in it.
            document.Headers.First.Tables[0].Rows[0].Cells[0].Width = 40;

            // image1 stays null when the logo cannot be loaded. Both picture steps below then
            // throw inside their try blocks, and the empty catches leave the cell without a
            // picture, so the payslip is still built.
            Image image1 = null;
            try
            {
                image1 = document.AddImage(logoPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("logo not found!" + logoPath);
            }


            // LogoHeader and LogoPage are independent, so the same image can appear at 40 by 40 in
            // the header and at 80 by 80 beside the company name.
            if (printSettings.LogoHeader)
            {
                try
                {
                    var imageParagraph1 = leftCell.AppendPicture(image1.CreatePicture(40, 40));
                    imageParagraph1.Alignment = Alignment.left;
                }
                catch (Exception e)
                {
                }
            }

            var MiddleCell = document.Headers.First.Tables[0].Rows[0].Cells[1].Paragraphs[0];
            // Bold applies to the text just appended, so only the label is bold and the value that
            // follows is in normal weight.
            MiddleCell.Append("N° Adhérant: ").Bold().Append(companyInfos.RCMebember);
            MiddleCell.Alignment = Alignment.center;

            var RCCell = document.Headers.First.Tables[0].Rows[0].Cells[2].Paragraphs[0];
            RCCell.Append("RC: ").Bold().Append(companyInfos.NRC);
            RCCell.Alignment = Alignment.right;


            // An empty 20-point paragraph gives vertical space before the company block.
            document.InsertParagraph("").FontSize(20);
            //First page table
            var table1 = document.InsertTable(1, 2);
            table1.Design = TableDesign.PlainTable4;
            table1.AutoFit = AutoFit.ColumnWidth;
            // Font and size calls after Append format only the text just appended. The name is
            // 20-point Times New Roman, and the address after the line break is bold 10-point.
            table1.Rows[0].Cells[0].Paragraphs[0].Append(companyInfos.CompanyName).Font(new Font("Times New Roman"))
                .FontSize(20).Alignment = Alignment.left;
            table1.Rows[0].Cells[0].Paragraphs[0].Append("\n" + companyInfos.LongAddress).FontSize(10).Bold()
                .Alignment = Alignment.left;

            if (printSettings.LogoPage)
            {
                try
                {
                    var imageParagraph1 = table1.Rows[0].Cells[1].Paragraphs[0].AppendPicture(image1.CreatePicture(80, 80));
                    imageParagraph1.Alignment = Alignment.right;
                }
                catch (Exception e)
                {
                }
            }

            document.InsertParagraph("\n").FontSize(20).Append("BULLETIN DE PAYE").Font(new Font("Times New Roman"))
                .FontSize(14)
                .Bold().SpacingAfter(5).Alignment = Alignment.center;
            //------------------------------------------Table month

            document.InsertParagraph();
            // The period cell shows only the month name; the year appears solely in the folder
            // name.
            var tableMonth = document.InsertTable(1, 2);

            tableMonth.AutoFit = AutoFit.ColumnWidth;
            tableMonth.Design = TableDesign.TableGrid;
            tableMonth.Rows[0].Cells[0].Paragraphs[0].Append("Période").Bold();
            tableMonth.Rows[0].Cells[1].Paragraphs[0].Append(((MonthEnum)month.month).ToString());

            document.InsertParagraph();
            //--------------------------------------------table fiche paie
            var table = document.InsertTable(6, 2);

            // Employee identity block with six label and value rows, labels bold and values
            // printed as stored on the Employee.
            table.AutoFit = AutoFit.ColumnWidth;
            table.Design = TableDesign.TableGrid;
            table.Rows[0].Cells[0].Paragraphs[0].Append("Matricule").Bold();
            table.Rows[0].Cells[1].Paragraphs[0].Append(employee.Matricule);

            table.Rows[1].Cells[0].Paragraphs[0].Append("Nom et prénom").Bold();
            table.Rows[1].Cells[1].Paragraphs[0].Append(employee.LastName + " " + employee.FirstName);

            table.Rows[2].Cells[0].Paragraphs[0].Append("Poste travail").Bold();
            table.Rows[2].Cells[1].Paragraphs[0].Append(employee.PosteDeTravail);

            table.Rows[3].Cells[0].Paragraphs[0].Append("Affectation").Bold();
            table.Rows[3].Cells[1].Paragraphs[0].Append(employee.Affectation);

            table.Rows[4].Cells[0].Paragraphs[0].Append("Classification").Bold();
            table.Rows[4].Cells[1].Paragraphs[0].Append(employee.Classification);

            table.Rows[5].Cells[0].Paragraphs[0].Append("N° SS").Bold();
            table.Rows[5].Cells[1].Paragraphs[0].Append(employee.NSS);

            document.InsertParagraph();
            // Seven fixed rows: a header plus six pay lines. Amounts earned go in cell 3 and
            // amounts withheld in cell 4, the same layout the credit and debit rows below use.
            var t = document.InsertTable(7, 5);

            t.AutoFit = AutoFit.ColumnWidth;
            t.Design = TableDesign.TableGrid;
            //row 1
            t.Rows[0].Cells[0].Paragraphs[0].Append("Désignation").Bold();
            t.Rows[0].Cells[1].Paragraphs[0].Append("Base").Bold();
            t.Rows[0].Cells[2].Paragraphs[0].Append("Taux/Quantité").Bold();
            t.Rows[0].Cells[3].Paragraphs[0].Append("Gain").Bold();
            t.Rows[0].Cells[4].Paragraphs[0].Append("Retenue").Bold();

            //row 2
            t.Rows[1].Cells[0].Paragraphs[0].Append("SALAIRE").Bold();
            // Casting to int drops the fraction, so a base of 45000.75 prints as 45000. This row
            // shows the same base in the Base and Gain cells, with the working days as the
            // quantity.
            t.Rows[1].Cells[1].Paragraphs[0].Append((int)salary.SalaireDeBase + "");
            t.Rows[1].Cells[2].Paragraphs[0].Append(month.Jours_ouvrables + "");
            t.Rows[1].Cells[3].Paragraphs[0].Append((int)salary.SalaireDeBase + "");
            t.Rows[1].Cells[4].Paragraphs[0].Append("");

            //row 3
            t.Rows[2].Cells[0].Paragraphs[0].Append("IEP").Bold();
            t.Rows[2].Cells[1].Paragraphs[0].Append("");
            // Rates are held as fractions and shown as whole percentages: 0.25 times 100 gives 25,
            // printed as "25 %".
            t.Rows[2].Cells[2].Paragraphs[0].Append((int)(Parameters.IEP * 100) + " %");
            t.Rows[2].Cells[3].Paragraphs[0].Append((int)salary.GainIEP + "");
            t.Rows[2].Cells[4].Paragraphs[0].Append("");

            //row 4
            t.Rows[3].Cells[0].Paragraphs[0].Append("PRI").Bold();
            t.Rows[3].Cells[1].Paragraphs[0].Append("");
            t.Rows[3].Cells[2].Paragraphs[0].Append((int)(Parameters.PRI * 100) + " %");
            t.Rows[3].Cells[3].Paragraphs[0].Append((int)salary.GainPRI + "");
            t.Rows[3].Cells[4].Paragraphs[0].Append("");

            //row 5
            t.Rows[4].Cells[0].Paragraphs[0].Append("RETENUE SS").Bold();
            t.Rows[4].Cells[1].Paragraphs[0].Append((int)salary.Salaire_soumis_a_SS + "");
            t.Rows[4].Cells[2].Paragraphs[0].Append((int)(Parameters.RETENUE_SS * 100) + " %");
            t.Rows[4].Cells[3].Paragraphs[0].Append("");
            t.Rows[4].Cells[4].Paragraphs[0].Append((int)salary.Retenu_SS + "");

            //row 6
            t.Rows[5].Cells[0].Paragraphs[0].Append("PRIME DE PANIER").Bold();
            t.Rows[5].Cells[1].Paragraphs[0].Append((int)salary.BasketPremium + "");
            t.Rows[5].Cells[2].Paragraphs[0].Append(month.Jours_ouvrables + "");
            // PRIME_DE_PANIER is printed through its own ToString, without the int cast used for
            // the other amounts.
            t.Rows[5].Cells[3].Paragraphs[0].Append(salary.PRIME_DE_PANIER + "");
            t.Rows[5].Cells[4].Paragraphs[0].Append("");

            //row 7
            t.Rows[6].Cells[0].Paragraphs[0].Append("RETENUE IRG").Bold();
            t.Rows[6].Cells[1].Paragraphs[0].Append((int)salary.Retenue_IRGBase + "");
            t.Rows[6].Cells[2].Paragraphs[0].Append("");
            t.Rows[6].Cells[3].Paragraphs[0].Append("");
            t.Rows[6].Cells[4].Paragraphs[0].Append((int)salary.Retenue_IRG + "");

            // This paragraph follows table t in the body. The rows added below still go into t,
            // because InsertRow appends to the table itself.
            document.InsertParagraph();
            // Credits are appended first, then debits, all after the seven fixed rows. Credit
            // values land in the Gain cell and debit values in the Retenue cell; empty lists add
            // no rows, and both lists must be non-null for foreach.
            foreach (var credit in credits)
            {
                var r = t.InsertRow();
                r.Cells[0].Paragraphs[0].Append(credit.Label).Bold();
                r.Cells[1].Paragraphs[0].Append("");
                r.Cells[2].Paragraphs[0].Append(credit.Quantity + "");
                r.Cells[3].Paragraphs[0].Append(credit.Value + "");
                r.Cells[4].Paragraphs[0].Append("");
            }

            foreach (var debit in debits)
            {
                var r = t.InsertRow();
                r.Cells[0].Paragraphs[0].Append(debit.Label).Bold();
                r.Cells[1].Paragraphs[0].Append("");
                r.Cells[2].Paragraphs[0].Append(debit.Quantity + "");
                r.Cells[3].Paragraphs[0].Append("");
                r.Cells[4].Paragraphs[0].Append(debit.Value + "");
            }

            // The totals are read from Salary as already computed and only truncated to int here;
            // nothing is summed from the rows above.
            var t1 = document.InsertTable(5, 2);
            t1.AutoFit = AutoFit.ColumnWidth;
            t1.Design = TableDesign.TableGrid;
            t1.Rows[0].Cells[0].Paragraphs[0].Append("Salaire Brut Global").Bold();
            t1.Rows[0].Cells[1].Paragraphs[0].Append((int)salary.SalaireBrutGlobal + "");

            t1.Rows[1].Cells[0].Paragraphs[0].Append("Salaire soumis à SS").Bold();
            t1.Rows[1].Cells[1].Paragraphs[0].Append((int)salary.Salaire_soumis_a_SS + "");

            t1.Rows[2].Cells[0].Paragraphs[0].Append("Salaire soumis à IRG").Bold();
            t1.Rows[2].Cells[1].Paragraphs[0].Append((int)salary.Salaire_soumis_a_IRG + "");

            t1.Rows[3].Cells[0].Paragraphs[0].Append("Retenu Brut Global").Bold();
            t1.Rows[3].Cells[1].Paragraphs[0].Append((int)salary.RetenuesTotal + "");

            t1.Rows[4].Cells[0].Paragraphs[0].Append("NET à payer").Bold();
            // Only the net amount carries the DA suffix, and it alone is bold in the value column.
            t1.Rows[4].Cells[1].Paragraphs[0].Append((int)salary.NetApayer + " DA").Bold();

            //--------Signature-------
            var p = document.InsertParagraph();
            p.Append("\n"); //gets appended to the end of the paragraph and assumes the formatting of this paragraph
            // Day and month are zero-padded by hand to two digits, so day 5 of month 3 gives 05/03
            // followed by the four-digit year. The whole line, ending with the short address, is
            // right-aligned.
            p.Append("Fait le ").Append((DateTime.Now.Day <= 9 ? "0" + DateTime.Now.Day : DateTime.Now.Day + "") + "/" + (DateTime.Now.Month <= 9 ? "0" + DateTime.Now.Month : DateTime.Now.Month + "") + "/" + DateTime.Now.Year + "")
                .Bold().Append(" à ").Append(companyInfos.ShortAddress).Bold().Alignment = Alignment.right;
            document.InsertParagraph();


            //Save this document to disk.

            try
            {
                // A failed save returns -1 at once, so Word is neither opened nor asked to print.
                document.Save();
            }
            catch (Exception)
            {
                return -1;
            }


            if (printSettings.DisplayFileInWord)
            {
                // Word is started from a fixed Office install path, with the file name wrapped in
                // quotes so spaces in the employee's names keep it one argument. Process.Start
                // does not wait for Word to close.
                System.Diagnostics.Process.Start("C:\\Program Files (x86)\\Microsoft Office\\Office14\\WINWORD.EXE", "\"" + salaryDocName + "\"");
            }

            if (printSettings.Print)
            {
                // The method returns 0 only after PrintDocx finishes. An exception from Word
                // automation reaches the caller instead of becoming -1.
                PrintDocx(salaryDocName, printSettings);
            }

            return 0;
        }

        /// <summary>
        /// Prints through Word automation: starts a Word instance, opens the saved file, prints it,
        /// then closes the file and quits Word, even when opening or printing fails.
        /// </summary>
        private void PrintDocx(string filepath, PrintSettings printerSettings)
        {
            var app = new Microsoft.Office.Interop.Word.Application();
            try
            {
                // If Open throws, the inner try is never entered, and only the outer finally runs
                // and quits Word.
                var document = app.Documents.Open(filepath);
                try
                {
                    // A null or empty PrinterName keeps whichever printer Word already has active.
                    if (printerSettings.PrinterName != null && !printerSettings.PrinterName.Equals(""))
                    {
                        document.Application.ActivePrinter = printerSettings.PrinterName;
                    }

                    // Writes the printer actually in use to the console before printing.
                    Console.WriteLine(document.Application.ActivePrinter);
                    // Copies is passed as a named argument, so every other PrintOut option keeps
                    // its default.
                    document.PrintOut(Copies: printerSettings.NumberOfCopies);
                }
                finally
                {
                    document.Close();
                }
            }
            finally
            {
                app.Quit();
            }
        }
    }
}
