// Stand-in for the maker's framework (GALREVAN.Framework.Common.Configs), which can't be had here:
// the base of OrderServiceDBSettings with the one member its user needs.
namespace GALREVAN.Framework.Common.Configs;

public class DBSettings
{
    public string ConnectionString { get; set; }
}
