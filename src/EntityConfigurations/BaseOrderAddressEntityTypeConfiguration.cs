/*
 * Configures how address rows are stored: indexes for lookup by ApplicationId and OrderId, the
 * EntityConverter date conversion on both audit timestamps, and a tie from each address to its
 * order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;
namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class BaseOrderAddressEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderAddressEntity>
{

    public void Configure(EntityTypeBuilder<BaseOrderAddressEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);

        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);

        // The relationship has no navigation properties on either side, and deleting an order does
        // not cascade to its addresses.
        builder.HasOne<BaseOrderEntity>().WithMany()
            .HasForeignKey(r => r.OrderId).OnDelete(DeleteBehavior.NoAction);
    }
}
