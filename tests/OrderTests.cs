/*
 * Each test starts on a freshly deleted and migrated database built by DatabaseTest. The first
 * test saves an order with an address, a form, a line item and a payment, each in its own context.
 * It reads each back, checking that decimals round at nine places and that dates come back tagged
 * UTC. The second test gives orders and forms one kind of child each and expects deleting any of
 * those parents to fail.
 */
using GALREVAN.OrderService.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace GALREVAN.OrderService.DB.Tests;

public class OrderTests : DatabaseTest
{
    [Fact]
    public void OrderReadsBackWithItsPartsAtNineDecimalsAndUtcDates()
    {
        // Save returns the same instance after SaveChanges, so order.Id now holds the generated
        // key the children use.
        var order = Save(new BaseOrderEntity { CreatedOnDate = Date, LastModifiedOnDate = Date });
        Save(new BaseOrderAddressEntity { OrderId = order.Id, CreatedOnDate = Date, LastModifiedOnDate = Date });
        // 12.3456789014 rounds at the ninth decimal to 12.345678901, while the payment's
        // 12.3456789016 rounds up to 12.345678902; together they show rounding, not truncation.
        var form = Save(new BaseOrderFormEntity { OrderId = order.Id, Total = 12.3456789014m, CreatedOnDate = Date, LastModifiedOnDate = Date });
        Save(new BaseOrderLineItemEntity { OrderId = order.Id, OrderFormId = form.Id, Quantity = 0.1250000004m, CreatedOnDate = Date, LastModifiedOnDate = Date });
        Save(new BaseOrderFormPaymentEntity { OrderId = order.Id, OrderFormId = form.Id, Amount = 12.3456789016m, CreatedOnDate = Date, LastModifiedOnDate = Date });

        // ReadBack calls Single, which works only because this test stores exactly one row per
        // table.
        Assert.Equal(DateTimeKind.Utc, ReadBack<BaseOrderEntity>().CreatedOnDate.Kind);
        var address = ReadBack<BaseOrderAddressEntity>();
        Assert.Equal((order.Id, DateTimeKind.Utc), (address.OrderId, address.LastModifiedOnDate.Kind));
        var readForm = ReadBack<BaseOrderFormEntity>();
        Assert.Equal((12.345678901m, DateTimeKind.Utc), (readForm.Total, readForm.CreatedOnDate.Kind));
        var item = ReadBack<BaseOrderLineItemEntity>();
        // Date has Kind Unspecified, and equal Ticks with Kind Utc show that reading tags the
        // value without shifting it.
        Assert.Equal((form.Id, 0.125m, Date.Ticks, DateTimeKind.Utc), (item.OrderFormId, item.Quantity, item.CreatedOnDate.Ticks, item.CreatedOnDate.Kind));
        var payment = ReadBack<BaseOrderFormPaymentEntity>();
        Assert.Equal((12.345678902m, DateTimeKind.Utc), (payment.Amount, payment.LastModifiedOnDate.Kind));
    }

    [Fact]
    public void DeletingAnOrderOrFormThatStillHasChildrenIsRefused()
    {
        // Each parent gets a single kind of child, so each refused delete tests one relation.
        var orderWithAddress = Save(new BaseOrderEntity());
        Save(new BaseOrderAddressEntity { OrderId = orderWithAddress.Id });
        var orderWithForms = Save(new BaseOrderEntity());
        var formWithLineItem = Save(new BaseOrderFormEntity { OrderId = orderWithForms.Id });
        Save(new BaseOrderLineItemEntity { OrderFormId = formWithLineItem.Id });
        var formWithPayment = Save(new BaseOrderFormEntity { OrderId = orderWithForms.Id });
        Save(new BaseOrderFormPaymentEntity { OrderFormId = formWithPayment.Id });

        // Remove attaches each untracked parent as Deleted. A fresh context per parent keeps one
        // failed delete from being retried in the next SaveChanges.
        foreach (object parent in new object[] { orderWithAddress, orderWithForms, formWithLineItem, formWithPayment })
        {
            using var db = NewContext();
            db.Remove(parent);
            Assert.Throws<DbUpdateException>(() => db.SaveChanges());
        }
    }
}
