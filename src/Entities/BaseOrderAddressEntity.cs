/*
 * Address row linked to an order through OrderId, with creation and modification times.
 */
namespace GALREVAN.OrderService.Entities;

public class BaseOrderAddressEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public long OrderId { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
