/*
 * Order form row under an order through OrderId, holding its money totals as decimals. The tests
 * expect Total to come back rounded to nine decimals, with its dates tagged UTC.
 */
namespace GALREVAN.OrderService.Entities;

public class BaseOrderFormEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public long OrderId { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal SubTotal { get; set; }
    public decimal ShippingTotal { get; set; }
    public decimal HandlingTotal { get; set; }
    public decimal TaxTotal { get; set; }
    public decimal Total { get; set; }
    public decimal AuthorizedPaymentTotal { get; set; }
    public decimal CapturedPaymentTotal { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
