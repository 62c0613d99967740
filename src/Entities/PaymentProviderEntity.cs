/*
 * Payment provider row holding only a key, an application id and two timestamps.
 */
namespace GALREVAN.OrderService.Entities;

public class PaymentProviderEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
