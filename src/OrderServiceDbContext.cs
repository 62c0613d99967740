/*
 * Entity Framework Core context for the order service's tables: orders, their addresses, forms,
 * line items and form payments, payment transaction controls and periods, payment providers and
 * shipping methods. The caller supplies the provider and connection through the options. When the
 * model is built, payment providers and shipping methods are mapped by two private methods in this
 * class, and every other entity is mapped by its own configuration class.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.DBExtensions;
using GALREVAN.OrderService.DB.EntityConfigurations;
using GALREVAN.OrderService.Entities;
using GALREVAN.ShipmentService.Entities;

namespace GALREVAN.OrderService.DB
{
    public class OrderServiceDbContext : DbContext 
    {
        /// <summary>
        /// The options are passed straight to the base context, which uses them to connect.
        /// </summary>
        public OrderServiceDbContext(DbContextOptions<OrderServiceDbContext> options) : base(options)
        {

        }

        public DbSet<BaseOrderEntity> BaseOrders { get; set; }

        public DbSet<BaseOrderAddressEntity> BaseOrderAddresses { get; set; }

        public DbSet<BaseOrderFormEntity> BaseOrderForms { get; set; }

        public DbSet<BaseOrderLineItemEntity> BaseOrderLineItems { get; set; }

        public DbSet<BaseOrderFormPaymentEntity> BaseOrderFormPayments { get; set; }

        public DbSet<OrderFormPaymentTransactionControlEntity> OrderFormPaymentTransactionControl { get; set; }

        public DbSet<PaymentProviderEntity> PaymentProviders { get; set; }

        public DbSet<ShippingMethodEntity> ShippingMethods { get; set; }

        public DbSet<TransactionControlPeriodEntity> TransactionControlPeriods { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // These two entity types are mapped by local methods rather than separate
            // configuration classes.
            modelBuilder.Entity<PaymentProviderEntity>(ConfigurePaymentProviderEntity);
            modelBuilder.Entity<ShippingMethodEntity>(ConfigureShippingMethodEntity);

            modelBuilder.ApplyConfiguration(new BaseOrderEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new BaseOrderAddressEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new BaseOrderFormEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new BaseOrderFormPaymentEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new BaseOrderLineItemEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new TransactionControlPeriodEntityTypeConfiguration());
            modelBuilder.ApplyConfiguration(new OrderFormPaymentTransactionControlEntityTypeConfiguration());
        }

        private void ConfigurePaymentProviderEntity(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<PaymentProviderEntity> builder)
        {
            // Adds a non-unique index on ApplicationId, since IsUnique is not called, so queries
            // that filter providers by application can use it.
            builder.HasIndex(b => b.ApplicationId);

            builder.ToTable("PaymentProviders");

            // Both audit dates go through the same EntityConverter conversion, so they are read
            // and written alike.
            builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
            builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        }

        private void ConfigureShippingMethodEntity(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<ShippingMethodEntity> builder)
        {
            builder.HasIndex(b => b.ApplicationId);

            builder.ToTable("ShippingMethods");

            // Precision 38 with scale 9 keeps nine fractional digits, leaving 29 digits for the
            // integer part of the price.
            builder.Property(r => r.BasePrice).HasPrecision(38, 9);
            builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
            builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        }
    }
}
