/*
 * Payment row tied to an order and one of its forms; the tests expect Amount back rounded to nine
 * decimals.
 */
namespace GALREVAN.OrderService.Entities;

public class BaseOrderFormPaymentEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public long OrderId { get; set; }
    public long OrderFormId { get; set; }
    public long CustomerId { get; set; }
    public decimal Amount { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
