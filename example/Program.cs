// The host's part: hand the library a connection, migrate, store an order and read it back.
using GALREVAN.OrderService.DB;
using GALREVAN.OrderService.Entities;
using Microsoft.EntityFrameworkCore;

// ORDER_DB overrides the built-in connection string, and NewContext reads this one settings object
// for every context it builds.
var settings = new OrderServiceDBSettings
{
    ConnectionString = Environment.GetEnvironmentVariable("ORDER_DB")
        ?? "Server=localhost;Database=order_service;User ID=order_service;Password=order_service"
};
// Each call builds a new context, and the server version is given explicitly rather than detected.
// The two using blocks below each get their own, so the reads at the end query the database
// instead of returning entities the first context still tracks.
OrderServiceDbContext NewContext() => new(new DbContextOptionsBuilder<OrderServiceDbContext>()
    .UseMySql(settings.ConnectionString, new MariaDbServerVersion(new Version(10, 11))).Options);

var now = DateTime.UtcNow;
var order = new BaseOrderEntity { ApplicationId = 1, CreatedOnDate = now, LastModifiedOnDate = now };
var form = new BaseOrderFormEntity { ApplicationId = 1, Total = 25.5m, CreatedOnDate = now, LastModifiedOnDate = now };
using (var db = NewContext())
{
    // Migrate applies any pending migrations before the first Add, so on an empty database the
    // tables exist by then.
    db.Database.Migrate();
    db.Add(order);
    // This save stores the order and gives it its Id, which the form and address below copy. A
    // further save follows the form, because the line items and payment need form.Id.
    db.SaveChanges();
    form.OrderId = order.Id;
    db.AddRange(form, new BaseOrderAddressEntity { ApplicationId = 1, OrderId = order.Id, CreatedOnDate = now, LastModifiedOnDate = now });
    db.SaveChanges();
    // The hand-set numbers agree: 2 × 10.25 = 20.5 plus 0.125 × 40 = 5 gives 25.5, the form Total
    // and the payment Amount.
    db.AddRange(
        new BaseOrderLineItemEntity { ApplicationId = 1, OrderId = order.Id, OrderFormId = form.Id, Quantity = 2, PlacedPrice = 10.25m },
        new BaseOrderLineItemEntity { ApplicationId = 1, OrderId = order.Id, OrderFormId = form.Id, Quantity = 0.125m, PlacedPrice = 40m },
        new BaseOrderFormPaymentEntity { ApplicationId = 1, OrderId = order.Id, OrderFormId = form.Id, Amount = 25.5m, CreatedOnDate = now });
    db.SaveChanges();
}

using (var db = NewContext())
{
    var read = db.BaseOrders.Find(order.Id);
    // The Kind printed beside each date shows how a date read from the database is tagged.
    Console.WriteLine($"Order {read.Id}: created {read.CreatedOnDate:O} (Kind {read.CreatedOnDate.Kind}), "
        + $"{db.BaseOrderAddresses.Count(a => a.OrderId == read.Id)} address, form total {db.BaseOrderForms.Find(form.Id).Total}");
    foreach (var item in db.BaseOrderLineItems.Where(i => i.OrderFormId == form.Id).ToList())
        Console.WriteLine($"  Line item {item.Id}: {item.Quantity} x {item.PlacedPrice}");
    foreach (var payment in db.BaseOrderFormPayments.Where(p => p.OrderFormId == form.Id).ToList())
        Console.WriteLine($"  Payment {payment.Id}: {payment.Amount} on {payment.CreatedOnDate:O} (Kind {payment.CreatedOnDate.Kind})");
}
