// Stand-in for Microsoft.Xna.Framework.GamerServices, which MonoGame 3.8 no longer has. The
// game's files only name it in using lines, so the empty namespace is all that is needed.
namespace Microsoft.Xna.Framework.GamerServices
{
}
