/*
 * Declares the plugin contract of a name, version, load and save hooks, plus the six-value
 * FlushingRun enum.
 */
using System;

namespace SeltaVel.Modding
{
	public enum FlushingRun
	{
		Zero,
		One,
		Two,
		Three,
		Four,
		Five
	}

	public interface GamePlugin
	{
		string name { get; }

		Version version { get; }


		void OnLoad();


		void OnSave();
	}
}
