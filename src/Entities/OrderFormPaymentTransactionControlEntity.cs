/*
 * Amount for an application, held at nine decimals by the migration's column.
 */
namespace GALREVAN.OrderService.Entities;

public class OrderFormPaymentTransactionControlEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public decimal Amount { get; set; }
}
