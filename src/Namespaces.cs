// Namespaces of the project's shared libraries that the scripts import; nothing from them is
// called in these scripts.
namespace Types { }
namespace DraraNix { }
namespace DraraNix.Status { }
namespace BelveVia { }
namespace garmebex.CsvToAryEnum { }
namespace Bass3 { }
