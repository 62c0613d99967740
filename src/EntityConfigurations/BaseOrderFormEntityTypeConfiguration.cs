/*
 * Configures order form rows, which belong to an order through OrderId and are in turn the parent
 * of payment and line item rows. Besides the indexes and the audit date conversion, it fixes the
 * decimal precision of every monetary total.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;
namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class BaseOrderFormEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderFormEntity>
{

    public void Configure(EntityTypeBuilder<BaseOrderFormEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);

        // Precision 38 with scale 9 leaves 29 digits before the decimal point and 9 after, so 12.5
        // is stored as 12.500000000.
        builder.Property(r => r.DiscountAmount).HasPrecision(38,9);
        builder.Property(r => r.SubTotal).HasPrecision(38,9);
        builder.Property(r => r.ShippingTotal).HasPrecision(38,9);
        builder.Property(r => r.HandlingTotal).HasPrecision(38,9);
        builder.Property(r => r.TaxTotal).HasPrecision(38,9);
        builder.Property(r => r.Total).HasPrecision(38,9);
        builder.Property(r => r.AuthorizedPaymentTotal).HasPrecision(38,9);
        builder.Property(r => r.CapturedPaymentTotal).HasPrecision(38,9);

        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);

        // Deleting an order does not cascade to its forms.
        builder.HasOne<BaseOrderEntity>().WithMany()
            .HasForeignKey(r => r.OrderId).OnDelete(DeleteBehavior.NoAction);
    }
}
