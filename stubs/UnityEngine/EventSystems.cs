// Stand-in for Unity's UnityEngine.EventSystems (the engine is not here): imported, nothing used.
namespace UnityEngine.EventSystems
{
}
