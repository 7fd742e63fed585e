/*
 * Warns in the IMGUI layout when an asset path exists only with different letter case. The path is
 * built by joining the asset folder and the filename. A Partial result leads to a second lookup
 * for the spelling found on disk, and that spelling is suggested in a red and green box. Exact
 * matches and Error results draw nothing. GUILayout is used, so Check has to be called during an
 * IMGUI pass.
 */
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using UnityEngine;
using System.IO;

namespace SeltaVel.Modding.Helper
{
	public static class CaseSense
	{
		public static ILocFile _locFile = Loc.GetFile("Modding_HelperCaseSense");

		public static void Check(string assetFolder, string filenameOrUrl)
		{
			bool exact = PathCaseSensitivity.HasExactPathName(Path.Combine(assetFolder, filenameOrUrl), out var result);
			// A failed check (Error) stays silent, the same as an exact match, so only a mismatch
			// the checker could actually examine produces a box.
			if (!exact && result != CaseCheckReturn.Error)
			{
				if (result == CaseCheckReturn.Partial)
				{
					string exactPathName = PathCaseSensitivity.GetExactPathName(Path.Combine(assetFolder, filenameOrUrl), out var caseCheckReturn);
					// The suggestion is only shown when this second lookup also reports Partial;
					// otherwise the plain warning without a name is used.
					if (caseCheckReturn == CaseCheckReturn.Partial)
					{
						GUILayout.Box(_locFile.Format("Box_FilenameIncorrect", "<color=red>Filename incorrect or file missing (filenames are case sensitive).</color>\nIs \"<color=green>{0}</color>\" the correct filename?", Path.GetFileName(exactPathName)));
					}
					else
					{
						GUILayout.Box(_locFile.Get("Box_FilenameIncorrect2", "<color=red>Filename incorrect or file missing (filenames are case sensitive).</color>"));
					}
				}
			}
		}
	}
}
