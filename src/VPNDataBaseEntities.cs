/*
 * Entity Framework context for a database-first model: the constructor looks up the connection
 * string named VPNDataBaseEntities in the application config, and OnModelCreating throws so the
 * context cannot fall back to building a Code First model. Each DbSet property exposes one table
 * for querying and change tracking.
 */
namespace TalnoLin.DB
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class VPNDataBaseEntities : DbContext
    {
        public VPNDataBaseEntities()
            : base("name=VPNDataBaseEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<BandwidthUsageInfo> BandwidthUsageInfoes { get; set; }
        public DbSet<EventsTable> EventsTables { get; set; }
        public DbSet<UserInfo> UserInfoes { get; set; }
        public DbSet<PreferencesTable> PreferencesTables { get; set; }
        public DbSet<SettingsTable> SettingsTables { get; set; }
        public DbSet<LastConnectionInfoTable> LastConnectionInfoTables { get; set; }
        public DbSet<ServiceInfoTable> ServiceInfoTables { get; set; }
        public DbSet<OSInfoTable> OSInfoTables { get; set; }
        public DbSet<GAObjectTable> GAObjectTables { get; set; }
    }
}
