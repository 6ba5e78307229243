using System.Data.Entity;
using System.Data.SQLite;

namespace SalaireAlgerie.Infrastructure
{
    /// <summary>
    /// Found by Entity Framework beside SalarixDAL. On .NET the ADO.NET factory that the connection
    /// string of App.config names is not found through the configuration file, so it is registered
    /// here.
    /// </summary>
    public class SalarixDALConfiguration : DbConfiguration
    {
        public SalarixDALConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
        }
    }
}
