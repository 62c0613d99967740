// Stand-in for the maker's framework (GALREVAN.Framework.DBExtensions), which can't be had here:
// only the converter that the entity configurations call.
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace GALREVAN.Framework.DBExtensions;

public static class EntityConverter
{
    // Stores the value as it is and tags what is read back with DateTimeKind.Utc.
    public static readonly ValueConverter<DateTime, DateTime> DateTimeConversionToUtcKind =
        new(v => v, v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
}
