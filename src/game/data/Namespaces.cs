// Alias targets only: the files name these namespaces, which hold nothing yet.
namespace game.data.models.Tools
{
}

namespace game.data.helper
{
}
