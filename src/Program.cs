using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using NLog;

/// <summary>
/// The program's start and the log its aspects write to.
/// </summary>
internal static class Program
{
    /// <summary>
    /// The log of the tracing and validation aspects; NLog.config beside the program says where it goes.
    /// </summary>
    internal static readonly Logger Logger = LogManager.GetLogger("MobileShoppingList");

    [STAThread]
    private static void Main()
    {
        CreateDatabase();
        Application.Run(new MainForm4());
    }

    /// <summary>
    /// Creates the database file from the schema beside the program when the file is missing.
    /// </summary>
    internal static void CreateDatabase()
    {
        string connectionString = MetadataCache.GetConnectionString();
        if (File.Exists(connectionString.Substring("Data Source=".Length)))
        {
            return;
        }
        string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "MobileShoppingList.sql"));
        using (var connection = new SqlCeConnection(connectionString))
        {
            connection.Open();
            // One statement per command, as SQL Server Compact takes them.
            foreach (string statement in schema.Split(';'))
            {
                if (statement.Trim().Length == 0)
                {
                    continue;
                }
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
