/*
 * Configures the order table, which address and order form rows point at: an ApplicationId index
 * and the EntityConverter date conversion on both audit timestamps.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;

namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class BaseOrderEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);

        // The conversion applies both when values are saved and when they are read back.
        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);
    }
}
