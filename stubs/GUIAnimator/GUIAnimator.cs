// Stand-in for the GUIAnimator package: Utils.cs and Menu.cs import its namespace and use nothing
// from it.
namespace GUIAnimator
{
}
