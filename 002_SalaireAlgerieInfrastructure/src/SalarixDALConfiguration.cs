using System.Data.Entity;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SalaireAlgerie.Infrastructure
{
    /// <summary>
    /// Found by Entity Framework beside SalarixDAL. On .NET the ADO.NET factories named by the
    /// connection string and the providers section of App.config are not found through the
    /// configuration file, so they are registered here.
    /// </summary>
    public class SalarixDALConfiguration : DbConfiguration
    {
        public SalarixDALConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
        }
    }
}
