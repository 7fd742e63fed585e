/*
 * Holds a single mutable static flag shared across the program.
 */
namespace SeltaVel.Modding.Helper
{
	public static class ModBootSettings
	{
		/// <summary>
		/// Starts true; any code may reassign it.
		/// </summary>
		public static bool LoadTextures = true;
	}
}
