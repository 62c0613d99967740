/*
 * Builds the order schema for a MySQL database with Entity Framework Core: six tables, each keyed
 * by a database-generated long Id and carrying an ApplicationId and created/modified timestamps.
 * Up creates BaseOrders and PaymentProviders first, then the tables that point at them, so every
 * foreign key's target table already exists when the key is added. Addresses and forms reference
 * BaseOrders; payments and line items reference BaseOrderForms. Indexes are added once all tables
 * exist. Down removes the tables in reverse dependency order so that no drop is blocked by a
 * remaining foreign key.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GALREVAN.OrderService.DB.Migrations
{
    /// <inheritdoc />
    public partial class InitOrderTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // BaseOrders has no foreign keys but is referenced by BaseOrderAddresses and
            // BaseOrderForms, so it must be created before them. No column passes nullable, so
            // with the builder's default every column here and below is NOT NULL.
            migrationBuilder.CreateTable("BaseOrders", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table => table.PrimaryKey("PK_BaseOrders", x => x.Id));

            // PaymentProviders neither references nor is referenced by another table here, so its
            // position in Up and Down does not affect the foreign keys.
            migrationBuilder.CreateTable("PaymentProviders", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table => table.PrimaryKey("PK_PaymentProviders", x => x.Id));

            migrationBuilder.CreateTable("BaseOrderAddresses", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                OrderId = table.Column<long>(),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_BaseOrderAddresses", x => x.Id);
                // No onDelete is given, so the default NoAction applies: deleting a BaseOrders row
                // that still has addresses is rejected rather than cascading to them.
                table.ForeignKey("FK_BaseOrderAddresses_BaseOrders_OrderId", x => x.OrderId, "BaseOrders", "Id");
            });

            // Precision 38 with scale 9 leaves 29 digits before the decimal point and 9 after, so
            // the largest storable magnitude is just under 10^29.
            migrationBuilder.CreateTable("BaseOrderForms", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                OrderId = table.Column<long>(),
                DiscountAmount = table.Column<decimal>(precision: 38, scale: 9),
                SubTotal = table.Column<decimal>(precision: 38, scale: 9),
                ShippingTotal = table.Column<decimal>(precision: 38, scale: 9),
                HandlingTotal = table.Column<decimal>(precision: 38, scale: 9),
                TaxTotal = table.Column<decimal>(precision: 38, scale: 9),
                Total = table.Column<decimal>(precision: 38, scale: 9),
                AuthorizedPaymentTotal = table.Column<decimal>(precision: 38, scale: 9),
                CapturedPaymentTotal = table.Column<decimal>(precision: 38, scale: 9),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_BaseOrderForms", x => x.Id);
                // This is the table that payments and line items reference, so it has to exist
                // before either of them is created.
                table.ForeignKey("FK_BaseOrderForms_BaseOrders_OrderId", x => x.OrderId, "BaseOrders", "Id");
            });

            // Only OrderFormId is a foreign key; OrderId and CustomerId are plain columns, so the
            // database does not check that they match an existing order or customer, or that
            // OrderId agrees with the form's own OrderId.
            migrationBuilder.CreateTable("BaseOrderFormPayments", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                OrderId = table.Column<long>(),
                OrderFormId = table.Column<long>(),
                CustomerId = table.Column<long>(),
                Amount = table.Column<decimal>(precision: 38, scale: 9),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_BaseOrderFormPayments", x => x.Id);
                table.ForeignKey("FK_BaseOrderFormPayments_BaseOrderForms_OrderFormId", x => x.OrderFormId, "BaseOrderForms", "Id");
            });

            // As with payments, only OrderFormId is enforced by a foreign key, while OrderId and
            // CustomerId are unchecked values that are only indexed for lookups.
            migrationBuilder.CreateTable("BaseOrderLineItems", table => new
            {
                Id = table.Column<long>().Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                ApplicationId = table.Column<long>(),
                OrderId = table.Column<long>(),
                OrderFormId = table.Column<long>(),
                CustomerId = table.Column<long>(),
                Quantity = table.Column<decimal>(precision: 38, scale: 9),
                PlacedPrice = table.Column<decimal>(precision: 38, scale: 9),
                ListPrice = table.Column<decimal>(precision: 38, scale: 9),
                LineItemDiscountAmount = table.Column<decimal>(precision: 38, scale: 9),
                OrderLevelDiscountAmount = table.Column<decimal>(precision: 38, scale: 9),
                ExtendPrice = table.Column<decimal>(precision: 38, scale: 9),
                ReturnQuantity = table.Column<decimal>(precision: 38, scale: 9),
                SaleTax = table.Column<decimal>(precision: 38, scale: 9),
                CreatedOnDate = table.Column<DateTime>(),
                LastModifiedOnDate = table.Column<DateTime>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_BaseOrderLineItems", x => x.Id);
                table.ForeignKey("FK_BaseOrderLineItems_BaseOrderForms_OrderFormId", x => x.OrderFormId, "BaseOrderForms", "Id");
            });

            // Every table gets an index on ApplicationId, and each OrderId, OrderFormId and
            // CustomerId column gets one too, whether or not it carries a foreign key. All indexes
            // are non-unique, so duplicate values are allowed.
            migrationBuilder.CreateIndex("IX_BaseOrders_ApplicationId", "BaseOrders", "ApplicationId");
            migrationBuilder.CreateIndex("IX_PaymentProviders_ApplicationId", "PaymentProviders", "ApplicationId");
            migrationBuilder.CreateIndex("IX_BaseOrderAddresses_ApplicationId", "BaseOrderAddresses", "ApplicationId");
            migrationBuilder.CreateIndex("IX_BaseOrderAddresses_OrderId", "BaseOrderAddresses", "OrderId");
            migrationBuilder.CreateIndex("IX_BaseOrderForms_ApplicationId", "BaseOrderForms", "ApplicationId");
            migrationBuilder.CreateIndex("IX_BaseOrderForms_OrderId", "BaseOrderForms", "OrderId");
            migrationBuilder.CreateIndex("IX_BaseOrderFormPayments_ApplicationId", "BaseOrderFormPayments", "ApplicationId");
            migrationBuilder.CreateIndex("IX_BaseOrderFormPayments_OrderId", "BaseOrderFormPayments", "OrderId");
            migrationBuilder.CreateIndex("IX_BaseOrderFormPayments_OrderFormId", "BaseOrderFormPayments", "OrderFormId");
            migrationBuilder.CreateIndex("IX_BaseOrderFormPayments_CustomerId", "BaseOrderFormPayments", "CustomerId");
            migrationBuilder.CreateIndex("IX_BaseOrderLineItems_ApplicationId", "BaseOrderLineItems", "ApplicationId");
            migrationBuilder.CreateIndex("IX_BaseOrderLineItems_OrderId", "BaseOrderLineItems", "OrderId");
            migrationBuilder.CreateIndex("IX_BaseOrderLineItems_OrderFormId", "BaseOrderLineItems", "OrderFormId");
            migrationBuilder.CreateIndex("IX_BaseOrderLineItems_CustomerId", "BaseOrderLineItems", "CustomerId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The three child tables go first because each holds a foreign key to BaseOrders or
            // BaseOrderForms; dropping a parent while a child still references it would fail.
            // Their indexes are removed along with the tables, so no separate index drops are
            // needed.
            migrationBuilder.DropTable(
                name: "BaseOrderAddresses");

            migrationBuilder.DropTable(
                name: "BaseOrderFormPayments");

            migrationBuilder.DropTable(
                name: "BaseOrderLineItems");

            // BaseOrderForms can only be dropped after payments and line items are gone, and it
            // must go before BaseOrders, which it references.
            migrationBuilder.DropTable(
                name: "BaseOrderForms");

            migrationBuilder.DropTable(
                name: "BaseOrders");

            // PaymentProviders has no links to the other tables, so dropping it last is not
            // required by any foreign key.
            migrationBuilder.DropTable(
                name: "PaymentProviders");
        }
    }
}
