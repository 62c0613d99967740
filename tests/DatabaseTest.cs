using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace GALREVAN.OrderService.DB.Tests;

// Each test class has a database of its own, made anew for each test with Database.Migrate(), and
// connects to it as the host does: through OrderServiceDBSettings and UseMySql.
public abstract class DatabaseTest
{
    protected static readonly DateTime Date = new(2026, 3, 4, 5, 6, 7, 890, DateTimeKind.Unspecified);

    private readonly OrderServiceDBSettings settings = new();

    protected DatabaseTest()
    {
        settings.ConnectionString = new MySqlConnectionStringBuilder(Environment.GetEnvironmentVariable("ORDER_DB")
            ?? "Server=localhost;User ID=order_service;Password=order_service")
        { Database = "order_tests_" + GetType().Name.ToLowerInvariant() }.ConnectionString;
        using var db = NewContext();
        db.Database.EnsureDeleted();
        db.Database.Migrate();
    }

    protected OrderServiceDbContext NewContext() => new(new DbContextOptionsBuilder<OrderServiceDbContext>()
        .UseMySql(settings.ConnectionString, new MariaDbServerVersion(new Version(10, 11))).Options);

    protected T Save<T>(T entity) where T : class
    {
        using var db = NewContext();
        db.Add(entity);
        db.SaveChanges();
        return entity;
    }

    protected T ReadBack<T>() where T : class
    {
        using var db = NewContext();
        return db.Set<T>().Single();
    }
}
