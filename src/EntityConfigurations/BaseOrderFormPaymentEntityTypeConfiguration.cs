/*
 * Configures payment rows of an order form: indexes on the ApplicationId, order, form and customer
 * columns, a fixed-precision Amount, the audit date conversion, and a foreign key to the order
 * form.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;
namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class BaseOrderFormPaymentEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderFormPaymentEntity>
{

    public void Configure(EntityTypeBuilder<BaseOrderFormPaymentEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);
        builder.HasIndex(b => b.OrderFormId);
        builder.HasIndex(b => b.CustomerId);

        builder.Property(r => r.Amount).HasPrecision(38,9);

        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);

        // The key set here targets the form, and OrderId gets only an index from this class;
        // deleting a form does not cascade to its payments.
        builder.HasOne<BaseOrderFormEntity>().WithMany()
            .HasForeignKey(r => r.OrderFormId).OnDelete(DeleteBehavior.NoAction);
    }
}
