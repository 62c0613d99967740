/*
 * Database settings type for the order service, adding nothing to DBSettings.
 */
using GALREVAN.Framework.Common.Configs;

namespace GALREVAN.OrderService.DB
{
    public class OrderServiceDBSettings : DBSettings
    {
        public OrderServiceDBSettings() { }
    }
}
