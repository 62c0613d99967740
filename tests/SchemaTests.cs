/*
 * Checks the EF Core model of OrderServiceDbContext against what the migrations built, querying
 * information_schema for the current database. It compares every property's column type, looks up
 * every index by name and checks every foreign key's referenced table. A second test migrates down
 * to nothing and expects no model table to remain.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace GALREVAN.OrderService.DB.Tests;

public class SchemaTests : DatabaseTest
{
    [Fact]
    public void MigrateCreatesEveryTableColumnForeignKeyAndIndexOfTheModel()
    {
        using var db = NewContext();
        foreach (var entity in db.Model.GetEntityTypes())
        {
            var table = entity.GetTableName();
            foreach (var property in entity.GetProperties())
            {
                var column = property.GetColumnName(StoreObjectIdentifier.Table(table));
                // Interpolated values go to SqlQuery as parameters. The server reports bigint with
                // a display width of 20, which is removed to match the model's "bigint". A missing
                // column gives null and fails the equality.
                Assert.Equal(property.GetColumnType(), db.Database.SqlQuery<string>(
                    $"SELECT COLUMN_TYPE AS Value FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = {table} AND COLUMN_NAME = {column}")
                    .SingleOrDefault()?.Replace("bigint(20)", "bigint"));
            }
            foreach (var index in entity.GetIndexes())
                Assert.NotEmpty(db.Database.SqlQuery<string>(
                    $"SELECT COLUMN_NAME AS Value FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = {table} AND INDEX_NAME = {index.GetDatabaseName()}").ToList());
            foreach (var foreignKey in entity.GetForeignKeys())
                Assert.Equal(foreignKey.PrincipalEntityType.GetTableName(), db.Database.SqlQuery<string>(
                    $"SELECT REFERENCED_TABLE_NAME AS Value FROM information_schema.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_SCHEMA = DATABASE() AND TABLE_NAME = {table} AND CONSTRAINT_NAME = {foreignKey.GetConstraintName()}")
                    .SingleOrDefault());
        }
    }

    [Fact]
    public void MigratingToZeroLeavesNoTableOfTheModel()
    {
        using var db = NewContext();
        // Migrating to "0" runs every applied migration's Down, newest first.
        db.GetService<IMigrator>().Migrate("0");
        foreach (var entity in db.Model.GetEntityTypes())
            Assert.Empty(db.Database.SqlQuery<string>(
                $"SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = {entity.GetTableName()}").ToList());
    }
}
