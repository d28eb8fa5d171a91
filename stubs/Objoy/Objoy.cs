// Stand-in for the Objoy image picker plug-in: MainMenu imports its namespace and calls nothing
// of it. A namespace exists in an assembly only through a type, hence the empty one.
namespace Objoy.ImagePicker { internal class Placeholder { } }
