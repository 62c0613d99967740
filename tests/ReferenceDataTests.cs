/*
 * Saves one row of each reference table and reads it back, checking application ids, nine-decimal
 * amounts and dates that keep their ticks and come back tagged UTC.
 */
using GALREVAN.OrderService.Entities;
using GALREVAN.ShipmentService.Entities;
using Xunit;

namespace GALREVAN.OrderService.DB.Tests;

public class ReferenceDataTests : DatabaseTest
{
    [Fact]
    public void PaymentProviderAndShippingMethodReadBack()
    {
        Save(new PaymentProviderEntity { ApplicationId = 3, CreatedOnDate = Date, LastModifiedOnDate = Date });
        // 4.9900000004 rounds to 4.99 at nine decimals.
        Save(new ShippingMethodEntity { ApplicationId = 3, BasePrice = 4.9900000004m, CreatedOnDate = Date, LastModifiedOnDate = Date });

        var provider = ReadBack<PaymentProviderEntity>();
        Assert.Equal((3L, Date.Ticks, DateTimeKind.Utc), (provider.ApplicationId, provider.CreatedOnDate.Ticks, provider.LastModifiedOnDate.Kind));
        var method = ReadBack<ShippingMethodEntity>();
        Assert.Equal((4.99m, DateTimeKind.Utc), (method.BasePrice, method.CreatedOnDate.Kind));
    }

    [Fact]
    public void TransactionControlPeriodAndPaymentTransactionControlReadBack()
    {
        Save(new TransactionControlPeriodEntity { ApplicationId = 5, FromDate = Date, ToDate = Date.AddDays(30), CreatedOnDate = Date, LastModifiedOnDate = Date });
        // The tenth decimal, 6, rounds the ninth up, so 100.0000000006 reads back as
        // 100.000000001.
        Save(new OrderFormPaymentTransactionControlEntity { ApplicationId = 5, Amount = 100.0000000006m });

        var period = ReadBack<TransactionControlPeriodEntity>();
        Assert.Equal((Date.Ticks, DateTimeKind.Utc), (period.FromDate.Ticks, period.FromDate.Kind));
        // ToDate lies 30 days after FromDate, so this checks the second date column on a value
        // different from the first.
        Assert.Equal((Date.AddDays(30).Ticks, DateTimeKind.Utc), (period.ToDate.Ticks, period.ToDate.Kind));
        Assert.Equal(100.000000001m, ReadBack<OrderFormPaymentTransactionControlEntity>().Amount);
    }
}
