// Stand-in for the one member of Boo.Lang's runtime that the game calls (Boo.Lang isn't served by NuGet).
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
