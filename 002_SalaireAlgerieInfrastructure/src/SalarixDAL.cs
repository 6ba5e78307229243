/*
 * Provides the application's single Entity Framework context, with one set each for employees,
 * salaries, months, credits and debits. Callers get it through getInstance, which builds the
 * context on first use and, on every call, makes sure each of the five tables exists before
 * returning it. A table counts as missing when loading its whole set throws; that exception is
 * written to the console and the table is then created with a raw CREATE TABLE statement. If that
 * creation fails, the failure is logged and rethrown, so the caller of getInstance sees it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SalaireAlgerie.Infrastructure
{/// <summary>
/// Represent the dbcontexte with all classes and methode linked to sqlite3
/// </summary>
    class SalarixDAL : System.Data.Entity.DbContext
    {
        /// <summary>
        /// Shared instance kept for the life of the process; only getInstance sets it.
        /// </summary>
        static SalarixDAL salarixDAL;
        /// <summary>
        /// Each set is backed by the table created for it below; a query on a set whose table is
        /// absent throws, and the table checks rely on that.
        /// </summary>
        public System.Data.Entity.DbSet<SalaireAlgerie.Business.Employee> Employees { get; set; }
        public System.Data.Entity.DbSet<SalaireAlgerie.Business.Salary> Salaries { get; set; }
        public System.Data.Entity.DbSet<SalaireAlgerie.Business.Month> Months { get; set; }
        public System.Data.Entity.DbSet<SalaireAlgerie.Business.Credit> Credits { get; set; }
        public System.Data.Entity.DbSet<SalaireAlgerie.Business.Debit> Debits { get; set; }
        /// <summary>
        /// Private so that instances come only from getInstance; the name= form makes Entity
        /// Framework read the connection string named SalarixDAL from the application
        /// configuration.
        /// </summary>
        private SalarixDAL() : base("name=SalarixDAL"){}
        /// <summary>
        /// Returns the shared context and builds it on the first call; the table check runs on
        /// every call, not only the first, so a table that disappears later is recreated on the
        /// next request.
        /// </summary>
        public static SalarixDAL getInstance()
        {

            if (salarixDAL == null)
            {

                salarixDAL = new SalarixDAL();
                
            }
            salarixDAL.CreateTablesIfNotExist();
            salarixDAL.CheckForDataCorruption();
            return salarixDAL;
        }

        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
        }
        /// <summary>class methods- Allows creating tables if not exit</summary>
        protected void CreateTablesIfNotExist()
        {
            //create Employee table
            List<SalaireAlgerie.Business.Employee> employees = null;
            // Loading the whole set forces a query against the table; if it throws, employees
            // stays null and the table is treated as missing, while an existing but empty table
            // yields an empty list and is left alone.
            try { employees = Employees.AsQueryable().ToList<SalaireAlgerie.Business.Employee>(); } catch (Exception ex) { Console.WriteLine("expection in database :" + ex);}
            if (employees == null) {
                Console.WriteLine("need to Create Employee table");
                try
                {
                    // Column names follow the entity's properties, which Entity Framework matches
                    // by name by default; a creation failure is rethrown rather than swallowed, so
                    // getInstance fails instead of returning a context without this table.
                    Database.ExecuteSqlCommand(@"CREATE TABLE `Employees` (`Id`	TEXT NOT NULL,`FirstName`	TEXT NOT NULL,`LastName`	TEXT NOT NULL,	`Age`	NUMERIC NOT NULL,	`DateOfBirth`	TEXT NOT NULL,	`PlaceOfBirth`	TEXT NOT NULL,	`Address`	TEXT NOT NULL,	`Matricule`	TEXT NOT NULL,	`PosteDeTravail`	TEXT NOT NULL,	`Affectation`	TEXT NOT NULL,	`Classification`	TEXT NOT NULL,	`NSS`	TEXT NOT NULL); ");
                }
                catch (Exception errr) { Console.WriteLine("expection creating databse " + errr); throw; }
            }
            //create salary table
            List<SalaireAlgerie.Business.Salary> salaries = null;
            // Same check as for employees; each table is probed and created on its own, so one
            // missing table does not affect the others.
            try { salaries = Salaries.AsQueryable().ToList<SalaireAlgerie.Business.Salary>(); } catch (Exception ex) { Console.WriteLine("expection in database :" + ex); }
            if (salaries == null)
            {
                Console.WriteLine("need to Create Salary table");
                try
                {
                    Database.ExecuteSqlCommand(@"CREATE TABLE `Salaries` (`Id`	TEXT NOT NULL,`NetApayer`	REAL NOT NULL,`SalaireDeBase`	REAL NOT NULL,`SalaireBrutGlobal`	REAL NOT NULL,`Salaire_soumis_a_SS`	REAL NOT NULL,`Salaire_soumis_a_IRG`	REAL NOT NULL,	`Salaire_Brut_Global`	REAL NOT NULL,`Retenue_IRG`	REAL NOT NULL,`Retenue_IRGBase`	REAL NOT NULL,`PRIME_DE_PANIER`	REAL NOT NULL,	`GainIEP`	REAL NOT NULL,`GainPRI`	REAL NOT NULL,`Retenu_SSBase`	REAL NOT NULL,`Retenu_SS`	REAL NOT NULL,`GainsTotal`	REAL NOT NULL,`RetenuesTotal`	REAL NOT NULL,`Credits`	REAL NOT NULL,`Debits`	REAL NOT NULL,`MonthId`	TEXT NOT NULL,`BasketPremium`	REAL NOT NULL);");
                }
                catch (Exception errr) { Console.WriteLine("expection creating databse " + errr); throw; }
            }
            //create month table
            List<SalaireAlgerie.Business.Month> months = null;
            try { months = Months.AsQueryable().ToList<SalaireAlgerie.Business.Month>(); } catch (Exception ex) { Console.WriteLine("expection in database :" + ex); }
            if (months == null)
            {
                Console.WriteLine("need to Create Month table");
                try
                {
                    Database.ExecuteSqlCommand(@"CREATE TABLE `Months` (`Id`	TEXT NOT NULL,`month`	INTEGER NOT NULL,`year`	INTEGER NOT NULL,	`Jours_ouvrables`	INTEGER NOT NULL,	`EmployeeId`	TEXT NOT NULL,	`monthName`	TEXT NOT NULL);");
                }
                catch (Exception errr) { Console.WriteLine("expection creating databse " + errr); throw; }
            }

            //create credit table
            List<SalaireAlgerie.Business.Credit> credits = null;
            try { credits = Credits.AsQueryable().ToList<SalaireAlgerie.Business.Credit>(); } catch (Exception ex) { Console.WriteLine("expection in database :" + ex); }
            if (credits == null)
            {
                Console.WriteLine("need to Create Credit table");
                try
                {
                    Database.ExecuteSqlCommand(@"CREATE TABLE `Credits` (	`Id`	TEXT NOT NULL,	`MonthId`	TEXT NOT NULL,	`Quantity`	INTEGER NOT NULL,	`Label`	TEXT NOT NULL,	`Value`	REAL NOT NULL);");
                }
                catch (Exception errr) { Console.WriteLine("expection creating databse " + errr); throw; }
            }
            //create debit table
            List<SalaireAlgerie.Business.Debit> debits = null;
            try { debits = Debits.AsQueryable().ToList<SalaireAlgerie.Business.Debit>(); } catch (Exception ex) { Console.WriteLine("expection in database :" + ex); }
            if (debits == null)
            {
                Console.WriteLine("need to Debits table");
                try
                {
                    Database.ExecuteSqlCommand(@"CREATE TABLE `Debits` (	`Id` TEXT NOT NULL,	`MonthId`	TEXT NOT NULL,	`Quantity`	INTEGER NOT NULL,	`Label`	TEXT NOT NULL,	`Value`	REAL NOT NULL);");
                }
                catch (Exception errr) { Console.WriteLine("expection creating databse " + errr); throw; }
            }
        }

        protected void CheckForDataCorruption()
        {

        }
    }
}
