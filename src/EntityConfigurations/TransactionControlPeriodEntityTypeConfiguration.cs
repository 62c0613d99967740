/*
 * Configures the transaction control period table: an ApplicationId index and the same
 * EntityConverter date conversion on its period bounds and its audit timestamps.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.OrderService.Entities;
using GALREVAN.Framework.DBExtensions;
using static GALREVAN.Framework.DBExtensions.EntityConverter;

namespace GALREVAN.OrderService.DB.EntityConfigurations;

internal class TransactionControlPeriodEntityTypeConfiguration : IEntityTypeConfiguration<TransactionControlPeriodEntity>
{
    public void Configure(EntityTypeBuilder<TransactionControlPeriodEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        // FromDate and ToDate go through the same converter as the audit dates, so the period
        // bounds and the audit stamps are stored and read the same way.
        builder.Property(r => r.FromDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.ToDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.CreatedOnDate).HasConversion(DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(DateTimeConversionToUtcKind);
    }
}
