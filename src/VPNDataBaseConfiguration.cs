namespace TalnoLin.DB
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Registers the SQLite provider named in the mapping and the connection string; Entity
    /// Framework finds this configuration beside VPNDataBaseEntities.
    /// </summary>
    public class VPNDataBaseConfiguration : DbConfiguration
    {
        public VPNDataBaseConfiguration()
        {
            DbProviderServices services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetProviderServices("System.Data.SQLite", services);
        }
    }
}
