// Stand-ins for HOTween and the ootii message dispatcher: the scripts import their namespaces and call
// nothing in them. A namespace needs a type to exist in the built assembly, hence the empty markers.
namespace Holoville.HOTween { internal static class Marker { } }

namespace com.ootii.Messages { internal static class Marker { } }
