using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GALREVAN.OrderService.DB.Migrations
{
    [DbContext(typeof(OrderServiceDbContext))]
    [Migration("20230214034844_InitOrderTable")]
    public partial class InitOrderTable : Migration
    {
    }
}
