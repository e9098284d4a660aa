// The libraries clsPanel and modDbObj import with `using dbObj;` and `using DatFileIntegration;`: the
// database-object library modDbObj's constants go with, and the DAT-file helpers. No type of either is
// used here, so each is declared as an empty namespace.
namespace dbObj
{
}

namespace DatFileIntegration
{
}
