/// The game's own ASoul namespace, which LUACallCS imports without using a type of it.
namespace ASoul
{
}
