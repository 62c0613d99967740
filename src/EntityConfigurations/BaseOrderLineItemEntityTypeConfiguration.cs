/*
 * Configures order line item rows, each tied to an order form. It indexes the ApplicationId,
 * order, form and customer columns, gives quantities, prices, discounts and tax the same decimal
 * precision, converts the audit dates, and adds the foreign key to the form.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;

namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class BaseOrderLineItemEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderLineItemEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderLineItemEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);
        builder.HasIndex(b => b.OrderFormId);
        builder.HasIndex(b => b.CustomerId);

        // Quantities use the same 38,9 precision as the amounts, so a fractional quantity such as
        // 2.5 keeps up to nine decimal places.
        builder.Property(r => r.Quantity).HasPrecision(38,9);
        builder.Property(r => r.PlacedPrice).HasPrecision(38,9);
        builder.Property(r => r.ListPrice).HasPrecision(38,9);
        builder.Property(r => r.LineItemDiscountAmount).HasPrecision(38,9);
        builder.Property(r => r.OrderLevelDiscountAmount).HasPrecision(38,9);
        builder.Property(r => r.ExtendPrice).HasPrecision(38,9);
        builder.Property(r => r.ReturnQuantity).HasPrecision(38,9);
        builder.Property(r => r.SaleTax).HasPrecision(38, 9);

        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);

        // As with payments, removing a form does not cascade to its line items.
        builder.HasOne<BaseOrderFormEntity>().WithMany()
            .HasForeignKey(r => r.OrderFormId).OnDelete(DeleteBehavior.NoAction);
    }
}
