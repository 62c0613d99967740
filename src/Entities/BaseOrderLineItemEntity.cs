/*
 * Line item row under an order and one of its forms, with a decimal Quantity and several prices.
 * The tests store Quantity 0.1250000004 and expect 0.125 back, so quantities keep nine decimals.
 */
namespace GALREVAN.OrderService.Entities;

public class BaseOrderLineItemEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public long OrderId { get; set; }
    public long OrderFormId { get; set; }
    public long CustomerId { get; set; }
    public decimal Quantity { get; set; }
    public decimal PlacedPrice { get; set; }
    public decimal ListPrice { get; set; }
    public decimal LineItemDiscountAmount { get; set; }
    public decimal OrderLevelDiscountAmount { get; set; }
    public decimal ExtendPrice { get; set; }
    public decimal ReturnQuantity { get; set; }
    public decimal SaleTax { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
