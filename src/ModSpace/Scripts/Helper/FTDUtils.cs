/*
 * Static helpers create a missing directory and rebuild path segments with the platform's
 * separator.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SeltaVel.Modding.Helper {
	public class FTDUtils {
		public static void ensureDirExists(string path) {
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		public static string JoinPath(params string[] segments) {
			var newPath = new List<string>();
			foreach (var segment in segments) {
				// Splitting on both slash kinds turns "a/b" and "c\d" into a, b, c, d before
				// joining.
				newPath.AddRange(segment.Split('/', '\\'));
			}
			return string.Join(Path.DirectorySeparatorChar.ToString(), newPath.ToArray());
		}
	}
}
