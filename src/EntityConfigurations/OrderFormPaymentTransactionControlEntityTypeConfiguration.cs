/*
 * Configures the payment transaction control table with only an ApplicationId index and an Amount
 * of precision 38 and scale 9; this class converts no dates and declares no foreign key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class OrderFormPaymentTransactionControlEntityTypeConfiguration : IEntityTypeConfiguration<OrderFormPaymentTransactionControlEntity>
{

    public void Configure(EntityTypeBuilder<OrderFormPaymentTransactionControlEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.Property(r => r.Amount).HasPrecision(38,9);
    }
}
