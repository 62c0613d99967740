// Stand-in for the shipment service's entity, which can't be had here: the members that
// OrderServiceDbContext maps.
namespace GALREVAN.ShipmentService.Entities;

public class ShippingMethodEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public decimal BasePrice { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
