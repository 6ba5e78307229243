/*
 * Exercises the program's repositories over a real SQLite file. Through IClassFixture, one
 * FreshDatabase is shared by every test in the class; it deletes the file and builds a DBRepo.
 * Each test reads back both through the repository and through a raw SQL query on a separate
 * connection. Because the file and the repository are shared and test order is not fixed, each
 * test works on its own rows, told apart by new Guids or by distinct MonthId, EmployeeId and
 * LastName values.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SalaireAlgerie.Business;
using SalaireAlgerie.Infrastructure;
using Xunit;

namespace SalaireAlgerie.Tests
{
    /// <summary>
    /// Starts the program's shared database on a fresh file, the one named in App.config.
    /// </summary>
    public class FreshDatabase
    {
        public FreshDatabase()
        {
            // File.Delete does not throw when the file is missing, so the first run starts the
            // same way as later ones. DBRepo is built only after the delete, so the tables that
            // TheFiveTablesAreMade finds were made on the new file.
            File.Delete("salarix.db");
            this.Repo = new DBRepo();
        }

        public DBRepo Repo { get; }

        /// <summary>
        /// Runs one statement straight on the file, past Entity Framework, and returns the first
        /// value it reads.
        /// </summary>
        public object Query(string sql, string id)
        {
            using (var connection = new SQLiteConnection("data source=salarix.db"))
            {
                connection.Open();
                var command = new SQLiteCommand(sql, connection);
                command.Parameters.AddWithValue("@id", id);
                // ExecuteScalar gives null when the statement returns no row; the delete and
                // rollback checks rely on this. SQLite hands back INTEGER columns as long and REAL
                // columns as double. That is why the expected values are written as 20L or
                // 45000.5: Assert.Equal on objects would not match an int 20 to a long 20.
                return command.ExecuteScalar();
            }
        }
    }

    public class DatabaseTests : IClassFixture<FreshDatabase>
    {
        private readonly FreshDatabase database;
        private readonly DBRepo repo;

        public DatabaseTests(FreshDatabase database)
        {
            this.database = database;
            this.repo = database.Repo;
        }

        [Fact]
        public void TheFiveTablesAreMade()
        {
            foreach (var table in new[] { "Employees", "Salaries", "Months", "Credits", "Debits" })
            {
                // Query returns the table name only if sqlite_master lists a table of that name,
                // and null otherwise.
                Assert.Equal(table, this.database.Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @id", table));
            }
        }

        [Fact]
        public void Employees()
        {
            var employee = NewEmployee("Doe");
            this.AssertStoredFoundUpdatedDeleted(this.repo.employeeRepository, employee, e => e.LastName == "Doe",
                e => e.PosteDeTravail = "Comptable", "SELECT PosteDeTravail FROM Employees WHERE Id = @id", "Comptable");
        }

        [Fact]
        public void Months()
        {
            var month = new Month(2, 1, 22, "employee-1");
            this.AssertStoredFoundUpdatedDeleted(this.repo.monthRepository, month, m => m.EmployeeId == "employee-1",
                m => m.Jours_ouvrables = 20, "SELECT Jours_ouvrables FROM Months WHERE Id = @id", 20L);
        }

        [Fact]
        public void Salaries()
        {
            var salary = new Salary(40000, 300, "month-1");
            this.AssertStoredFoundUpdatedDeleted(this.repo.salaryRepository, salary, s => s.MonthId == "month-1",
                s => s.SalaireDeBase = 45000.5m, "SELECT SalaireDeBase FROM Salaries WHERE Id = @id", 45000.5);
        }

        [Fact]
        public void Credits()
        {
            var credit = new Credit("Prime", 500, 1, "month-2");
            this.AssertStoredFoundUpdatedDeleted(this.repo.creditRepository, credit, c => c.MonthId == "month-2",
                c => c.Value = 750, "SELECT Value FROM Credits WHERE Id = @id", 750.0);
        }

        [Fact]
        public void Debits()
        {
            var debit = new Debit("Avance", 300, 1, "month-3");
            this.AssertStoredFoundUpdatedDeleted(this.repo.debitRepository, debit, d => d.MonthId == "month-3",
                d => d.Quantity = 3, "SELECT Quantity FROM Debits WHERE Id = @id", 3L);
        }

        [Fact]
        public void RowsStoredByAnEarlierRunAreRead()
        {
            var id = Guid.NewGuid().ToString();
            // VALUES without column names fills the columns in table order, so this row fits only
            // while Salaries keeps its current column count and order. @id goes into the first
            // column, and 'month-4' and 300 are the values asserted below as MonthId and
            // BasketPremium.
            this.database.Query("INSERT INTO Salaries VALUES (@id, 39757.6, 40000, 51400, 44800, 47368, 0, 7610.4, 47368, 6600, 800, 4000, 44800, 4032, 51400, 11642.4, 0, 0, 'month-4', 300)", id);
            this.database.Query("INSERT INTO Employees VALUES (@id, 'Karim', 'Benali', 35, '1990-05-17 00:00:00', 'Oran', 'Rue', '9', 'Chef', 'Siege', '1/1', '0099')", id);

            var salary = this.repo.salaryRepository.GetById(id);
            var employee = this.repo.employeeRepository.GetById(id);

            Assert.Equal(39757.6m, salary.NetApayer);
            Assert.Equal("month-4", salary.MonthId);
            Assert.Equal(300m, salary.BasketPremium);
            Assert.Equal("Benali", employee.LastName);
            // The date was stored as text and must come back as a DateTime.
            Assert.Equal(new DateTime(1990, 5, 17), employee.DateOfBirth);
        }

        [Fact]
        public void RolledBackUnitOfWorkLeavesNothingStored()
        {
            var employee = NewEmployee("Annule");

            this.repo.unitOfWork.BeginTransaction();
            this.repo.employeeRepository.Create(employee);
            this.repo.unitOfWork.Rollback();

            // Checked twice: once through the repository, which could still hold the created
            // object in memory, and once through the raw query on the file.
            Assert.Null(this.repo.employeeRepository.GetById(employee.Id));
            Assert.Null(this.database.Query("SELECT Id FROM Employees WHERE Id = @id", employee.Id));
        }

        [Fact]
        public void CommittedUnitOfWorkStoresItsChanges()
        {
            var employee = NewEmployee("Valide");

            this.repo.unitOfWork.BeginTransaction();
            this.repo.employeeRepository.Create(employee);
            // The change comes after Create, with no Update call, yet the test expects Commit to
            // store it in the file.
            employee.Matricule = "42";
            this.repo.unitOfWork.Commit();

            Assert.Equal("42", this.database.Query("SELECT Matricule FROM Employees WHERE Id = @id", employee.Id));
        }

        private static Employee NewEmployee(string lastName)
        {
            return new Employee("John", lastName, 35, new DateTime(1990, 5, 17), "Alger", "Rue Didouche", "7",
                "Caissier", "Siege", "3/2", "0012");
        }

        /// <summary>
        /// Runs four steps in order on one entity. First, GetById after Create must give back the
        /// same instance, not a copy. Second, Get with the filter must give exactly that one
        /// entity, which holds only if no other test stores a match. Third, after change and
        /// Update, the raw query must read the new value from the file. Fourth, after Delete, both
        /// lookups must find nothing; readChange serves as the existence check because it selects
        /// by Id.
        /// </summary>
        private void AssertStoredFoundUpdatedDeleted<T>(IRepository<T> repository, T entity, Func<T, bool> query,
            Action<T> change, string readChange, object changed) where T : EntityBase
        {
            repository.Create(entity);
            Assert.Same(entity, repository.GetById(entity.Id));
            Assert.Equal(new List<T> { entity }, repository.Get().Where(query).ToList());

            change(entity);
            repository.Update(entity);
            Assert.Equal(changed, this.database.Query(readChange, entity.Id));

            repository.Delete(entity);
            Assert.Null(repository.GetById(entity.Id));
            Assert.Null(this.database.Query(readChange, entity.Id));
        }
    }
}
