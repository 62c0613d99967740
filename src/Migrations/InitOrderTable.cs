#nullable disable

using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GALREVAN.OrderService.DB.Migrations
{
    /// <inheritdoc />
    public partial class InitOrderTable : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drop order is fixed when the migration is generated; SQL Server refuses to drop a
            // table that another table's foreign key still references, so referencing tables must
            // go first.
            migrationBuilder.DropTable(
                name: "BaseOrderAddresses");

            migrationBuilder.DropTable(
                name: "BaseOrderFormPayments");

            migrationBuilder.DropTable(
                name: "BaseOrderForms");

            migrationBuilder.DropTable(
                name: "BaseOrderLineItems");

            migrationBuilder.DropTable(
                name: "BaseOrders");

            // Dropped last, after every order table is gone.
            migrationBuilder.DropTable(
                name: "PaymentProviders");
        }
    }
}
