/*
 * Period per application bounded by FromDate and ToDate; the tests expect both dates back with
 * unchanged ticks, tagged UTC.
 */
namespace GALREVAN.OrderService.Entities;

public class TransactionControlPeriodEntity
{
    public long Id { get; set; }
    public long ApplicationId { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
