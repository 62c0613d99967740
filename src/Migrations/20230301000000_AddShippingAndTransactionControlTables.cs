/*
 * Adds three tables, OrderFormPaymentTransactionControl, ShippingMethods and
 * TransactionControlPeriods. Each has an identity key and an index on ApplicationId, and decimals
 * use precision 38 and scale 9. Up creates the tables first and then the indexes that name them.
 * Down drops the same three tables, which removes their indexes with them. The DbContext and
 * Migration attributes tie this migration to OrderServiceDbContext and give it the id that EF Core
 * sorts migrations by.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GALREVAN.OrderService.DB.Migrations
{
    /// <summary>
    /// Creates the mapped tables that InitOrderTable leaves out.
    /// </summary>
    [DbContext(typeof(OrderServiceDbContext))]
    [Migration("20230301000000_AddShippingAndTransactionControlTables")]
    public class AddShippingAndTransactionControlTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The IdentityColumn annotation makes the key auto-increment, so the database fills Id
            // on insert. Scale 9 rounds on storage: ReferenceDataTests stores 100.0000000006 and
            // reads 100.000000001.
            migrationBuilder.CreateTable("OrderFormPaymentTransactionControl", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                Amount = table.Column<decimal>(precision: 38, scale: 9)
            }, constraints: table => table.PrimaryKey("PK_OrderFormPaymentTransactionControl", x => x.Id));

            // The columns match ShippingMethodEntity from the shipment service namespace; a
            // BasePrice of 4.9900000004 is stored as 4.99.
            migrationBuilder.CreateTable("ShippingMethods", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                BasePrice = table.Column<decimal>(precision: 38, scale: 9),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table => table.PrimaryKey("PK_ShippingMethods", x => x.Id));

            // Column<T> defaults to nullable: false, so both period bounds and the timestamps are
            // NOT NULL.
            migrationBuilder.CreateTable("TransactionControlPeriods", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                FromDate = table.Column<DateTime>(),
                ToDate = table.Column<DateTime>(),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table => table.PrimaryKey("PK_TransactionControlPeriods", x => x.Id));

            // SchemaTests looks each model index up by name, so these names have to match the ones
            // the model derives.
            migrationBuilder.CreateIndex("IX_OrderFormPaymentTransactionControl_ApplicationId", "OrderFormPaymentTransactionControl", "ApplicationId");
            migrationBuilder.CreateIndex("IX_ShippingMethods_ApplicationId", "ShippingMethods", "ApplicationId");
            migrationBuilder.CreateIndex("IX_TransactionControlPeriods_ApplicationId", "TransactionControlPeriods", "ApplicationId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No foreign keys link these three tables, so they can be dropped in any order.
            migrationBuilder.DropTable("OrderFormPaymentTransactionControl");
            migrationBuilder.DropTable("ShippingMethods");
            migrationBuilder.DropTable("TransactionControlPeriods");
        }
    }
}
